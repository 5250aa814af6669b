/// <summary>
/// The profile screen's web calls. PersonalCenterUserManager holds one; its login button shows only
/// the spinner, so no call is made through it yet.
/// </summary>
public class ProfileWebAPI
{
}
