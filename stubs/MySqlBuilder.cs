// Stand-in for Testcontainers.MySql's MySqlBuilder, which needs a Docker engine: it gathers the
// settings for a MySqlContainer, which runs a local MariaDB server instead of a container.
namespace Testcontainers.MySql;

public sealed class MySqlBuilder
{
    private string _database = "test";

    private string _username = "test";

    private string _password = "test";

    private bool _cleanUp;

    /// <summary>
    /// The image cannot be pulled without Docker; the local mariadbd stands in for it.
    /// </summary>
    public MySqlBuilder WithImage(string image)
    {
        return this;
    }

    public MySqlBuilder WithDatabase(string database)
    {
        _database = database;
        return this;
    }

    public MySqlBuilder WithUsername(string username)
    {
        _username = username;
        return this;
    }

    public MySqlBuilder WithPassword(string password)
    {
        _password = password;
        return this;
    }

    public MySqlBuilder WithCleanUp(bool cleanUp)
    {
        _cleanUp = cleanUp;
        return this;
    }

    public MySqlContainer Build()
    {
        return new MySqlContainer(_database, _username, _password, _cleanUp);
    }
}
