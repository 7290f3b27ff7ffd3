/*
 * The first commit hides some of its strings behind SERT. By this project's rule they are not
 * decoded: SERT returns its first argument unchanged.
 */
namespace Obsalin
{
    public static class Module1
    {
        public static string SERT(string text, int key)
        {
            return text;
        }
    }
}
