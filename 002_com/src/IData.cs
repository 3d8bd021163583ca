/// <summary>
/// Key-value store contract: set, get, remove, check keys, clear, count, expose underlying data.
/// </summary>
public interface IData
{
    void Set(object key, object val);
    object Get(object key);
    void Clear();
    bool HasKey(object key);
    void Remove(object key);
    int getCount
    {
        get;
    }
    object data
    {
        get;
    }
}
