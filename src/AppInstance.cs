/// <summary>
/// Lazily creates one shared AppInstance on first request and returns it on every later call.
/// </summary>
public class AppInstance
{
    private static AppInstance instance_ = null;
    
    public AppInstance()
    {
    }

    public static AppInstance sharedInstance()
    {          
        if (instance_ == null) {
            instance_ = new AppInstance();
        }

        return instance_;
    }

}
