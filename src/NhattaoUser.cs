/*
 * Wraps one NhattaoUserData record under a single property named data.
 */
namespace Obsalin
{
    public class NhattaoUser
    {
        public NhattaoUserData data { get; set; }
    }
}
