namespace StandalonePOS
{
    /// <summary>
    /// Every implementation in this library returns false from Sync.
    /// </summary>
    public interface ISync
    {
        bool Sync();
    }
}
