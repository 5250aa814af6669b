/*
 * Empty base class whose only member is the string constant ErrorJson.
 */
using LitJson;


public class BaseModel
{
    public const string ErrorJson = "JsonData object";

    public BaseModel()
    {
    }
}
