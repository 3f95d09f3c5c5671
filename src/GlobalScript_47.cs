/// <summary>
/// Empty subclass of GlobalScript_41; globalsmart attaches it to creature47.
/// </summary>
public class GlobalScript_47 : GlobalScript_41 { }
