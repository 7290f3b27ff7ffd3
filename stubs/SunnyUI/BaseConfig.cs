// Stand-in for the SunnyUI control library, which can't be had here: one current instance of a
// settings class, kept in memory.
namespace Sunny.UI
{
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }
}
