/*
 * Declares the callback type that receives a network ErrorCode.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Security.Cryptography;
using NetMessage;

public delegate void NetworkDelegate(ErrorCode Code);
