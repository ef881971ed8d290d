// Stand-in for Testcontainers.MySql's MySqlContainer, which needs a Docker engine. StartAsync
// starts a throwaway MariaDB server (mariadbd from Debian's mariadb-server, in place of the MySQL
// image) with a new data folder under the temporary folder, listening on 127.0.0.1 on a free port,
// and creates the database and its user. The server's output goes to server.log in that folder.
using MySqlConnector;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Testcontainers.MySql;

public sealed class MySqlContainer
{
    private readonly string _database;

    private readonly string _username;

    private readonly string _password;

    private readonly bool _cleanUp;

    private readonly string _folder = Path.Combine(Path.GetTempPath(), "mariadb-" + Guid.NewGuid().ToString("N"));

    private readonly object _logLock = new();

    private StreamWriter? _log;

    private Process? _server;

    private int _port;

    internal MySqlContainer(string database, string username, string password, bool cleanUp)
    {
        _database = database;
        _username = username;
        _password = password;
        _cleanUp = cleanUp;
    }

    public async Task StartAsync()
    {
        var dataFolder = Path.Combine(_folder, "data");
        var logFile = Path.Combine(_folder, "server.log");
        Directory.CreateDirectory(_folder);
        _log = new StreamWriter(logFile) { AutoFlush = true };
        if (_cleanUp)
        {
            AppDomain.CurrentDomain.ProcessExit += (_, _) => Stop();
        }

        // mariadbd refuses to run as root unless --user names root; for any other user it only warns.
        var user = "--user=" + Environment.UserName;
        var install = Run("mariadb-install-db", "--no-defaults", "--datadir=" + dataFolder, user,
            "--auth-root-authentication-method=normal", "--skip-test-db");
        await install.WaitForExitAsync();
        if (install.ExitCode != 0)
        {
            throw new InvalidOperationException($"mariadb-install-db failed, see {logFile}");
        }

        _port = FreePort();
        _server = Run("mariadbd", "--no-defaults", "--datadir=" + dataFolder, user,
            "--socket=" + Path.Combine(_folder, "mysqld.sock"), "--pid-file=" + Path.Combine(_folder, "mysqld.pid"),
            "--bind-address=127.0.0.1", "--port=" + _port, "--skip-name-resolve");

        var root = new MySqlConnectionStringBuilder
        {
            Server = "127.0.0.1",
            Port = (uint)_port,
            UserID = "root",
            Pooling = false,
        };

        await using var connection = new MySqlConnection(root.ConnectionString);
        for (var attempt = 1; ; attempt++)
        {
            try
            {
                await connection.OpenAsync();
                break;
            }
            catch (MySqlException) when (!_server.HasExited && attempt < 120)
            {
                // The server is still starting.
                await Task.Delay(500);
            }
            catch (MySqlException exception)
            {
                throw new InvalidOperationException($"MariaDB server did not start, see {logFile}", exception);
            }
        }

        var database = "`" + _database.Replace("`", "``") + "`";
        await using var command = connection.CreateCommand();
        command.CommandText =
            $"CREATE DATABASE {database};" +
            "CREATE USER @user IDENTIFIED BY @password;" +
            $"GRANT ALL PRIVILEGES ON {database}.* TO @user;";
        command.Parameters.AddWithValue("@user", _username);
        command.Parameters.AddWithValue("@password", _password);
        await command.ExecuteNonQueryAsync();
    }

    public string GetConnectionString()
    {
        return new MySqlConnectionStringBuilder
        {
            Server = "127.0.0.1",
            Port = (uint)_port,
            Database = _database,
            UserID = _username,
            Password = _password,
        }.ConnectionString;
    }

    private Process Run(string fileName, params string[] arguments)
    {
        var process = Process.Start(new ProcessStartInfo(fileName, arguments)
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        })!;
        process.OutputDataReceived += (_, e) => WriteLog(e.Data);
        process.ErrorDataReceived += (_, e) => WriteLog(e.Data);
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    private void WriteLog(string? line)
    {
        if (line != null)
        {
            lock (_logLock)
            {
                _log?.WriteLine(line);
            }
        }
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private void Stop()
    {
        if (_server != null && !_server.HasExited)
        {
            _server.Kill();
            _server.WaitForExit();
        }

        lock (_logLock)
        {
            _log?.Dispose();
            _log = null;
        }

        // rm runs as a process of its own, so the folder is removed even when the test host is ended
        // before this handler returns.
        Process.Start("rm", ["-rf", _folder]).WaitForExit();
    }
}
