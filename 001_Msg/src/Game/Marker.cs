namespace Game
{
  /// <summary>
  /// Marks a text written in the code (D: developer text) so it can be found for translation.
  /// </summary>
  public static class Marker
  {
    public static TextMarker D(string text)
    {
      return new TextMarker(text);
    }
  }
}
