namespace ExitGames.Client.GUI
{
    /// <summary>
    /// Shape of a drawn gizmo.
    /// </summary>
    public enum GizmoType
    {
        /// <summary>
        /// Wire shapes are even and solid ones odd: 0/1 sphere, 2/3 cube.
        /// </summary>
        WireSphere = 0,
        Sphere = 1,
        WireCube = 2,
        Cube = 3
    }
}
