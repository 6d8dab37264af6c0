/*
 * Stores any serializable object in PlayerPrefs as a base64 string of its BinaryFormatter bytes
 * under the given key. Load reverses this and returns null when the key holds no string, which is
 * what PlayerPrefs.GetString gives for a missing key. Callers cast the returned object to its type
 * themselves.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

//script for handling PlayerPrefs saving

[System.Serializable]
public class PPserialization : MonoBehaviour
{

    public static BinaryFormatter binaryFormatter = new BinaryFormatter();

    // Save fucntion for the PlayerPrefs
    public static void Save(string saveTag, object obj)
    {

        MemoryStream memoryStream = new MemoryStream();
        binaryFormatter.Serialize(memoryStream, obj);
        string s = Convert.ToBase64String(memoryStream.ToArray());
        PlayerPrefs.SetString(saveTag, s);

    }

    //Load fucntion for the PlayerPrefs
    public static object Load(string saveTag)
    {
        string s = PlayerPrefs.GetString(saveTag);
        if (s == string.Empty)
        {
            return null;
        }
        MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(s));
        return binaryFormatter.Deserialize(memoryStream);
    }



}
