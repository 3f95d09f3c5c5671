/// <summary>
/// Empty subclass of GlobalScript_41; globalsmart attaches it to creature44.
/// </summary>
public class GlobalScript_44 : GlobalScript_41 { }
