/*
 * Holds int, float and string values under string keys and writes them to, or reads them from, a
 * binary stream. The layout is an Int32 entry count, then for each entry the key, a type tag byte
 * and the value. save() returns a new MemoryStream rewound to its start. load() returns a new
 * dictionary, which concat can merge in.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DataHash
{

    public Dictionary<string,object> data=new Dictionary<string,object>();

    public void set(string key,object value)
    {
        data[key]=value;
    }        

    /// <summary>
    /// Keys that already exist win: only missing keys are added, so values set before a merge are
    /// kept.
    /// </summary>
    public void concat(Dictionary<string,object> data)
    {
        foreach (var i in data)
        {
            if (!this.data.ContainsKey(i.Key))
            {
                this.data[i.Key]=i.Value;
            }
        }
    }

    public MemoryStream save()
    {
        MemoryStream f = new MemoryStream();
        BinaryWriter w=new BinaryWriter(f);
        save(w);
        f.Seek(0, SeekOrigin.Begin);
        return f;
    }

    public void save(BinaryWriter f)
    {
        f.Write(data.Count);

        foreach (var i in data)
        {
            f.Write(i.Key);

            // Tag 0 marks an int and tag 1 a float. Every other value goes through a string cast,
            // so values must be int, float or string.
            if (i.Value is int)
            {
                f.Write((byte)0);
                f.Write((int)i.Value);
            }
            else if (i.Value is float)
            {
                f.Write((byte)1);
                f.Write((float)i.Value);
            }
            else
            {
                f.Write((byte)2);
                f.Write((string)i.Value);                
            }
        }        
    }

    public static Dictionary<string,object> load(BinaryReader f)
    {
        Dictionary<string,object> data=new Dictionary<string,object>();

        // If the stream ends early, the EndOfStreamException is caught and the entries read so far
        // are returned.
        try
        {
            int n;
            n=f.ReadInt32();

            for (int i = 0; i < n; i++)
            {
                string key;
                key=f.ReadString();

                byte b;
                b=f.ReadByte();

                object value=null;

                // Any tag other than 0 or 1 is read as a string, matching how save writes them.
                if (b==0)
                {
                    value=f.ReadInt32();
                }
                else if (b==1)
                {
                    value=f.ReadSingle();
                }
                else
                {
                    value=f.ReadString();
                }

                data[key]=value;
            }
        }
        catch (EndOfStreamException)
        {

        }

        return data;
    }

    public static void print(Dictionary<string,object> data)
    {
        MonoBehaviour.print("Data: ");

        foreach (var i in data)
        {
            MonoBehaviour.print(i.Key+": "+i.Value);
        }
    }
}
