// Stand-in for the Rewired input plug-in: player 0 reads the axes and buttons the host delivers to the engine stand-in.
using UnityEngine;

namespace Rewired
{
    public static class ReInput
    {
        public static readonly PlayerHelper players = new PlayerHelper();

        public class PlayerHelper
        {
            private readonly Player player = new Player();

            public Player GetPlayer(int playerId)
            {
                return player;
            }
        }
    }

    public class Player
    {
        public float GetAxis(string actionName)
        {
            return Engine.GetAxis(actionName);
        }

        public bool GetButtonDown(string actionName)
        {
            return Engine.GetButtonDown(actionName);
        }

        public bool GetAnyButtonDown()
        {
            return Engine.AnyButtonDown;
        }
    }
}
