/// <summary>
/// Three global enumerations; each member takes an implicit value counting up from zero.
/// </summary>
public enum Difficulty
{
    Easy,
    Hard
}

public enum Place
{
    Primary,
    Secondary,
    CircleWind
}

public enum Polygon
{
    Triangle,
    Pentagon,
    Heptagon,
    Circle
}
