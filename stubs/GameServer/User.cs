// The game server stand-in: one user the server keeps in memory, found by its device id.
namespace GameServer
{
    public class User
    {
        public string PlayerId;
        public string Name;
        public ulong Coins;
        public int Gems;
        public int Level;
        public ulong Exp;
        public int FreeSpins;
        public ulong FreeWin;
        public System.DateTime NextCollect;
        public bool Facebook;
        public string FacebookToken;
    }
}
