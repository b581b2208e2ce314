namespace SelbeLor
{
    public static class Constants
    {
        /// <summary>
        /// No trailing slash; path segments appended to it must start with "/".
        /// </summary>
        public const string MelriViaWeb_BaseUrl = "https://www.melrivia.example";
    }
}
