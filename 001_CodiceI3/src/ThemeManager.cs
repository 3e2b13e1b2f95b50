namespace Codice.I3
{
  /// <summary>
  /// Holds the theme every I3 control paints with; it is created on first use.
  /// </summary>
  public class ThemeManager
  {
    public static BaseTheme Get()
    {
      if (mTheme == null)
        mTheme = new I3Theme();

      return mTheme;
    }

    private static BaseTheme mTheme;
  }
}
