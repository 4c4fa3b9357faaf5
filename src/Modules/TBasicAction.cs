/*
 * Holds an empty TBasicAction class with no members.
 */
namespace Braletor.GEPS.Business.Modules
{
    class TBasicAction
    {
    }
}
