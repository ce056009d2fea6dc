namespace Darklands.Common
{
    /// <summary>
    /// Something that advances with the game clock.
    /// </summary>
    public interface IUpdateable
    {
        bool Update(int ticksElapsed);
    }
}
