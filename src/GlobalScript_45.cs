/// <summary>
/// Empty subclass of GlobalScript_41; globalsmart attaches it to creature45.
/// </summary>
public class GlobalScript_45 : GlobalScript_41 { }
