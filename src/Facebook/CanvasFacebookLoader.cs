namespace Facebook
{
    /// <summary>
    /// Canvas facebook loader.
    /// </summary>
    /// <remarks>
    /// This is a special loader to only work for web based facebook 
    /// applications. It loads and returns a Facebook.CanvasFacebook object.
    /// </remarks>
    public class CanvasFacebookLoader : FB.RemoteFacebookLoader
    {
        /// <summary>
        /// Gets the name of the Canvas class.
        /// </summary>
        protected override string className
        {
            // The implementation is named by a string, so this must match the CanvasFacebook class
            // name exactly.
            get
            {
                return "CanvasFacebook";
            }
        }
    }
}
