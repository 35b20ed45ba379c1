namespace DevDiaryControls.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("DevDiaryControls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap notes_small => (global::System.Drawing.Bitmap)ResourceManager.GetObject("notes_small");

        internal static global::System.Drawing.Bitmap speaker_small => (global::System.Drawing.Bitmap)ResourceManager.GetObject("speaker_small");

        internal static global::System.Drawing.Bitmap winapplogsized => (global::System.Drawing.Bitmap)ResourceManager.GetObject("winapplogsized");
    }
}
