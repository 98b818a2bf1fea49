/// <summary>
/// The line reader GamedataValue.readTxt uses: a StringReader under this name.
/// </summary>
public class FastStringReader : System.IO.StringReader
{
    public FastStringReader(string text) : base(text)
    {
    }
}
