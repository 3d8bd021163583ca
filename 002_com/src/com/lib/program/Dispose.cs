/// <summary>
/// Two one-method contracts: global Dispose, and DataTable in com.lib.program exposing Init.
/// </summary>
public interface Dispose
{
    void Dispose();
}

namespace com.lib.program
{
public interface DataTable
{
    void Init();
}
}
