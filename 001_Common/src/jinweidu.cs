/// <summary>
/// Holds two double values, jindu and weidu.
/// </summary>
public class jinweidu
{
    public double jindu;
    public double weidu;
}
