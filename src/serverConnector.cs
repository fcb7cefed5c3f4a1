/*
 * Gives the game server's base address and this device's identity: Unity's unique device
 * identifier, raw or, through md5GetUserId, as the lowercase hex MD5 digest of its UTF-8 bytes.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public class serverConnector
{
    // The game server's base address: the setting GAME_SERVER when it is set, else the game's own.
    private const string DEFAULT_SERVER = "https://203.0.113.10/nn/";

    public static string serverUrl
    {
        get
        {
            string url = Environment.GetEnvironmentVariable("GAME_SERVER");
            // An unset GAME_SERVER and an empty one both fall back to the default.
            return string.IsNullOrEmpty(url) ? DEFAULT_SERVER : url;
        }
    }

    public static string getUserId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string md5GetUserId()
    {
        using (MD5 md5Hash = MD5.Create())
        {
            return GetMd5Hash(md5Hash, getUserId());
        }
    }

    public static string GetMd5Hash(MD5 md5Hash, string input)
    {
        byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
        StringBuilder sBuilder = new StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            // x2 writes each byte as two lowercase, zero-padded hex digits, so MD5's 16 bytes give
            // 32 characters.
            sBuilder.Append(data[i].ToString("x2"));
        }
        return sBuilder.ToString();
    }
}
