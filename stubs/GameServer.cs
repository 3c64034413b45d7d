// Stand-in for the game's server: it takes a call by name with its fields, keeps it, and answers 1 (the
// game's ErrorCodes.ResultOK), or once the code that a test set.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public static class GameServer
    {
        public static readonly List<string> calls = new List<string>();
        /// <summary>Set by a test: the code that the next call is answered with.</summary>
        public static int? nextAnswer;

        public static int Send(string callName, string fields)
        {
            calls.Add(callName + " " + fields);
            int answer = nextAnswer ?? 1;
            nextAnswer = null;
            Console.WriteLine("server: " + callName + " " + fields + " -> " + answer);
            return answer;
        }
    }
}
