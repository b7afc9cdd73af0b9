namespace StandalonePOS
{
    /// <summary>
    /// Every implementation shown returns false from Sync.
    /// </summary>
    public interface ISync
    {
        bool Sync();
    }
}
