namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Red, green and blue channels, each from 0 to 255.
    /// </summary>
    public struct rgbTriple
    {
        public byte rgbtRed;
        public byte rgbtGreen;
        public byte rgbtBlue;
    }
}
