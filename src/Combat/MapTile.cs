namespace Darklands.Combat
{
    /// <summary>
    /// One cell of the combat map.
    /// </summary>
    public struct MapTile
    {
        public bool passable;
    }
}
