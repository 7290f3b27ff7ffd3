namespace Obsalin
{
    public class NhattaoUser
    {
        public NhattaoUser data { get; set; }
    }
}
