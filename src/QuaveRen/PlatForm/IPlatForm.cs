/*
 * Declares platform login, game server listing and game login for an account.
 */
using End.HttpHelper.GameBox;
using System;
using System.Collections.Generic;

namespace QuaveRen.PlatForm
{
    public interface IPlatForm
    {
        MAccount AccountInfo{get;set;}

        Boolean LoginPlatForm(); 

        List<GameServer> GetServerList();
        Boolean LoginGame();
    }
}
