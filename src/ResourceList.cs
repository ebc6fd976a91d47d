/// <summary>
/// Names the three resource kinds: Wood, Food and Electro.
/// </summary>
public class ResourceList
{
    public enum ResourceType
    {
        Wood,
        Food,
        Electro
    }
}
