namespace MITEVEX.SatelliteTracker.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("MITEVEX.SatelliteTracker.Properties.Resources", typeof(Resources).Assembly);

        internal static Icon Icon => (Icon)ResourceManager.GetObject(nameof(Icon));
    }
}
