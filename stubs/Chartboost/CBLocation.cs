// Stands in for the Chartboost SDK's named ad locations (CBLocation).
public class CBLocation
{
    public static readonly CBLocation Default = new CBLocation("Default");

    private readonly string name;

    private CBLocation(string name)
    {
        this.name = name;
    }

    public override string ToString()
    {
        return name;
    }
}
