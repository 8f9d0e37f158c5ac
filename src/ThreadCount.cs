/*
 * Thread count setting: Automatic is -1, None is 0, and One through Eight equal their counts.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Security.Cryptography;
using NetMessage;

#region 주요 인터페이스
public enum ThreadCount
{
        Automatic = -1,
        None = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8
}
#endregion
