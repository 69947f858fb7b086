/// <summary>
/// Plain (non-MonoBehaviour) singleton base: the one instance is made on first use of Instance.
/// </summary>
public class DortanorInstanceEasy<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null) instance = new T();
            return instance;
        }
    }
}
