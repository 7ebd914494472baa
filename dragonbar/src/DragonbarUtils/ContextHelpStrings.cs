namespace DragonbarUtils
{
    public static class ContextHelpStrings
    {
        // Tip 8 is the speech-options tip, shown with the "got it" balloon.
        public enum TipID
        {
            ShowSpeechOptionsTip = 8,
        }
    }
}
