namespace Game
{
  /// <summary>
  /// A marked text; Format fills its {0}.. places and gives a new marker.
  /// </summary>
  public class TextMarker
  {
    public string Text { get; private set; }

    public TextMarker(string text)
    {
      Text = text;
    }

    public TextMarker Format(params object[] args)
    {
      return new TextMarker(string.Format(Text, args));
    }

    public override string ToString()
    {
      return Text;
    }
  }
}
