/*
 * Contract for types that fill a given database type with default test data.
 */
using FENREVIA.Framework.Backend;
using System.Threading.Tasks;

namespace FENREVIA.Testing.Data;

public interface IDataBuilder<TDatabase>
    where TDatabase : BaseDatabase
{
    Task SeedDefaultDataAsync();
}
