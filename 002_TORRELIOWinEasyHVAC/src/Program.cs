namespace TORRELIO.WinEasyHVAC
{
    /// <summary>
    /// Colour schemes available for the application's appearance.
    /// </summary>
    public enum Theme
    {
        Red,
        Blue,
        Green,
        Bravavia,
    }
}
