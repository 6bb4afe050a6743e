// The program's start: the compiled Small Basic entry point, _SmallBasicProgram._Main, is internal and not named Main.
static class Program
{
    /// <summary>
    /// Hands control to _SmallBasicProgram._Main, which runs the whole report.
    /// </summary>
    static void Main()
    {
        _SmallBasicProgram._Main();
    }
}
