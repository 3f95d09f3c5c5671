/// <summary>
/// Empty subclass of GlobalScript_41; globalsmart attaches it to creature46.
/// </summary>
public class GlobalScript_46 : GlobalScript_41 { }
