// Stand-in for the headset's Android activity, its voice recognizer: dictation started by the app is
// answered with the recognized text, taken from the DEVICE_VOICE_TEXT setting or given by a test (Hear);
// a recognizer error is text beginning "Error:". The answer goes to the registered receiver object as
// GetVoiceResultFromAndroid, the way the device sends it. Not the device's code.
namespace Device
{
    public partial class VideoActivity
    {
        /// <summary>What the recognizer hears when dictation starts; empty: it waits for Hear.</summary>
        public string voiceText = Setting("DEVICE_VOICE_TEXT", "");
        public bool dictating;

        public bool initSDK() { return true; }

        public void startDictate()
        {
            Record("startDictate");
            dictating = true;
            if (voiceText != "") Hear(voiceText);
        }

        public void cancelDictate() { Record("cancelDictate"); dictating = false; }
        public void destoryDictate() { Record("destoryDictate"); dictating = false; }

        /// <summary>The recognizer's result for the dictation running; nothing when none runs.</summary>
        public void Hear(string text)
        {
            if (!dictating) return;
            dictating = false;
            Send("GetVoiceResultFromAndroid", text);
        }
    }
}
