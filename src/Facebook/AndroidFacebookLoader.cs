namespace Facebook
{
    /// <summary>
    /// AndroidFacebook loader.
    /// </summary>
    /// <remarks>
    /// This is a special loader to only work on Android. It loads and returns a 
    /// Facebook.AndroidFacebook object. The other platform implementations can remain
    /// in one package.
    /// </remarks>
    public class AndroidFacebookLoader : FB.CompiledFacebookLoader
    {
        /// <summary>
        /// Gets the fb class instance, and sets the game object the default name.
        /// </summary>
        protected override IFacebook fb
        {
            // Reuses the AndroidFacebook component if one exists, otherwise adds it, so repeated
            // reads share one instance.
            get
            {
                return FBComponentFactory.GetComponent<AndroidFacebook>(IfNotExist.AddNew);
            }
        }
    }
}
