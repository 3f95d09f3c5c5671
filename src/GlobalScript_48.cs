/// <summary>
/// Empty subclass of GlobalScript_41; globalsmart attaches it to creature48.
/// </summary>
public class GlobalScript_48 : GlobalScript_41 { }
