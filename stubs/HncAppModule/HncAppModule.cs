// Stand-in for the native application module (HncAppModule): the string site through which native dialogs read the
// framework's strings.
namespace HncAppModule
{
    public interface IStringSiteCli
    {
        string GetString(string key);
    }
}
