/// <summary>
/// Empty subclass of GlobalScript_22; globalsmart attaches it to creature28.
/// </summary>
public class GlobalScript_28 : GlobalScript_22 { }
