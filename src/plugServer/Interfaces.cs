/*
 * Message and error codes for a plugin server protocol. Each group of IDs starts at an explicit
 * value: plain gets from 0, sets from 4096, plugin commands from 8192, debug from 61440 and user
 * commands from 61696.
 */
namespace plugServer
{
    /// <summary>
    /// Unlisted members count up from the previous value, so SetDl is 4097 and UserRename is 61704.
    /// </summary>
    enum ID : ushort { GetVersion, GetDl, GetThumbnail, GetGalerie, GetWebsite, GetDesc, Ping = 3840, SetVersion = 4096, SetDl, SetThumbnail = 4098, SetGalerie, SetWebsite, SetDesc, SavePlugins = 7936, PluginAdd = 8192, PluginRemove, PluginMax, PluginList, PluginSave, PluginRename, DebugPrintOnServer = 61440, DebugSavePlugins, DebugSaveUsers, DebugPrintRamUse, DebugListUsers, UserAdd = 61696, UserRemove, UserGetPMax, UserSetPMax, UserGetPlugins, UserSetPlugins, UserGetPassword, UserSetPassword, UserRename }
    /// <summary>
    /// Fits in one byte, with None at zero and the rest numbered in order.
    /// </summary>
    enum Error : byte { None, Didnt_Work, Command_does_not_exist, Invalid_Password, Too_few_arguments, Plugin_does_not_exist, User_does_not_exist, Invalid_Login, IO_Error, Plugin_already_exists, User_already_exists, Error_while_parsing, Not_allowed_to_edit_that_plugin }
}
