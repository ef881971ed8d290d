// Stand-in for the package Pomelo.EntityFrameworkCore.MySql.Json.Microsoft, which is not served
// here. No model of this project has a JSON column, so UseMicrosoftJson changes nothing.
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Microsoft.EntityFrameworkCore;

public static class MySqlJsonMicrosoftExtensions
{
    public static MySqlDbContextOptionsBuilder UseMicrosoftJson(this MySqlDbContextOptionsBuilder optionsBuilder)
    {
        return optionsBuilder;
    }
}
