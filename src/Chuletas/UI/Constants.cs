namespace Chuletas.UI
{
    /// <summary>
    ///   Valores predefinidos de zoom e interlineado.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Kept in ascending order; the only factor above 1 is 2.
        /// </summary>
        public static float[] ZoomValues = new float[] { 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f, 2f };

        public static float?[] SpacingValues = new float?[] { 0.3f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f, 1.1f, 1.2f, 1.5f, 2f };
    }
}
