/*
 * Declares an empty public class with no members or behavior.
 */
namespace NCTOMISData.DataManagers
{
    public class PSPDataMgr
    {
    }
}
