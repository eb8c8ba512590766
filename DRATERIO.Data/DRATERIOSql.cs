using DRATERIO.Configuration;

namespace DRATERIO.Data
{
    /// <summary>
    /// A statement run by DRATERIOData: ToString gives the SQL text and ReturnsResults chooses a
    /// data adapter or a plain command.
    /// </summary>
    public interface DRATERIOSql
    {
        bool ReturnsResults();
        string ToString();
    }
}
