// Stands in for the MAT (Mobile App Tracking) SDK's event item (MATItem).
public struct MATItem
{
    public string attribute1;
    public string attribute2;
    public string attribute3;
    public string attribute4;
}
