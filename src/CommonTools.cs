/*
 * Static helpers that turn a count of seconds into clock text and a byte count into a short size
 * string with one unit letter. The clock formatters split the total into hours, minutes and
 * seconds and print each as two digits; the Pro variant also reports through rank whether it
 * produced two or three fields.
 */
using UnityEngine;




   public class CommonTools
    {
    
       public static long GB = 1024 * 1024 * 1024; //定义GB的计算常量  
       public static long MB = 1024 * 1024; //定义MB的计算常量  
       public static long KB = 1024; //定义KB的计算常量 

        /// <summary>
        /// Formats seconds as HH:MM:SS with no day roll-over: 3725 gives 01:02:05, and 360000 gives
        /// hour 100, printed as 100:00:00 because hourFrist is hour / 10.
        /// </summary>
        public static string transferTimeToTimeText(long time)
        {
            long totalTime;
            if (time * 10f % 10f > 4f)
            {
                totalTime = time + 1;
            }
            else {
                totalTime = time;
            }
            long second = totalTime % 60;
            long secondFrist = second / 10;
            long secondSecond = second % 10;

            long minute = (totalTime / 60) % 60;
            long minuteFrist = minute / 10;
            long minuteSecond = minute % 10;

            long hour = totalTime / 3600;
            long hourFrist = hour / 10;
            long hourSecond = hour % 10;
            return hourFrist + "" + hourSecond + ":" + minuteFrist + "" + minuteSecond + ":" + secondFrist + "" + secondSecond;

        }

        /// <summary>
        /// Like transferTimeToTimeText but drops the hour field whenever the hour is zero: 125
        /// gives 02:05 with rank 2, and 3600 gives 01:00:00 with rank 3.
        /// </summary>
        public static string transferTimeToTimeTextPro(long time, ref int rank)
        {
            long totalTime;
      
            if (time * 10f % 10f > 4f)
            {
                totalTime = time + 1;
            }
            else {
                totalTime = time;
            }
            long second = totalTime % 60;
            long secondFrist = second / 10;
            long secondSecond = second % 10;

            long minute = (totalTime / 60) % 60;
            long minuteFrist = minute / 10;
            long minuteSecond = minute % 10;

            long hour = totalTime / 3600;
            long hourFrist = hour / 10;
            long hourSecond = hour % 10;


            if (hourSecond == 0 && hourFrist == 0) {

                if (minuteFrist != 0 || minuteSecond != 0) {

                    rank = 2;
                    return  minuteFrist + "" + minuteSecond + ":" + secondFrist + "" + secondSecond;
                }
            }

            // With zero hours this is reached only when the minutes are zero too, so 45 gives
            // 00:45 with rank 2.
            if (hourSecond == 0 && hourFrist == 0 && minuteFrist == 0 && minuteSecond == 0) {
                rank = 2;
                return minuteFrist + "" + minuteSecond + ":" + secondFrist + "" + secondSecond;
            }

            rank = 3;
            return hourFrist + "" + hourSecond + ":" + minuteFrist + "" + minuteSecond + ":" + secondFrist + "" + secondSecond;


        }

      /// <summary>  
       /// 把返回的单位为B的数量值转换为以KB、MB或GB为单位的文本值  
       /// </summary>  
       public static string FormatFileSize(long fileS)
       {

           // The result is the truncated whole number followed by one letter: 500 gives 500B,
           // 5242880 gives 5M, and 1610612736 (1.5 GB) gives 1G.
           string fileSizeString = "B";
           double size = fileS;

           // Integer division, so each test asks whether the value reaches one whole unit;
           // negative input fails every test and is printed with B, as -5 gives -5B.
           if (fileS / GB >= 1)
           {
               fileSizeString = "G";
               size = 1.0 * fileS / GB;
           }
           else if (fileS / MB >= 1)
           {
               if (fileS / MB >= 1024) {
                   fileSizeString = "G";
                   size = 1.0 * fileS / GB;
               }
               else{
                   fileSizeString = "M";
                   size = 1.0 * fileS / MB;
               }
           
           }
           else if (fileS / KB >= 1)
           {

               if (fileS / KB >= 1024)
               {
                   fileSizeString = "M";
                   size = 1.0 * fileS / MB;
               }
               else{

               fileSizeString = "K";
               size = 1.0f * fileS / KB;
               }
           }
           else if (fileS >= 1024)
           {
               fileSizeString = "K";
               size = 1.0f * fileS / KB;


           }
           return (int)size + fileSizeString;
       }



    }
