/*
 * Keeps a binary snapshot per map name in one of two dictionaries, picked by mode: 0 uses the
 * normal store and 1 the aux store. Start serializes every name from DataProcess through
 * MapPersistence.toBinary. saveMapsData writes the active store as a count followed by name,
 * length and bytes records, and loadMapsData reads that layout back into a new dictionary. That
 * dictionary can then be merged with concatData or replayed into MapPersistence with fromBinary.
 * Awake sets the static instance, so other components must not use it before Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class MapsPersistenceManager : MonoBehaviour {

    public static MapsPersistenceManager instance;
    private int mode;
    private Dictionary<string, MemoryStream> data =
        new Dictionary<string, MemoryStream>();
    private Dictionary<string, MemoryStream> auxData =
        new Dictionary<string, MemoryStream>();

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        List<string> preNames = DataProcess.instance.getPreNames();

        foreach (string preName in preNames)
        {
            toBinary(preName);
        }
    }

    public void concatData(Dictionary<string, MemoryStream> data)
    {
        Dictionary<string, MemoryStream> destData =
            this.mode == 0 ? this.data : auxData;
        foreach (KeyValuePair<string, MemoryStream> data_pair in data)
        {
            // Keys already present win, so merging never overwrites an existing snapshot for the
            // same name.
            if (!destData.ContainsKey(data_pair.Key))
            {
                destData[data_pair.Key] = data_pair.Value;
            }
        }
    }

    public void toBinary(string preName)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter f = new BinaryWriter(stream);
        // The stream is stored without rewinding, because saveMapsData copies it with ToArray,
        // which takes the whole buffer whatever the position.
        MapPersistence.toBinary(f, preName);

        // Replaces any earlier snapshot stored under the same name in the active store.
        if (mode == 0) data[preName] = stream;
        else auxData[preName] = stream;
    }

    public void fromBinary(Dictionary<string, MemoryStream> data)
    {
        foreach (KeyValuePair<string, MemoryStream> data_pair in data)
        {
            MapPersistence.fromBinary(
                new BinaryReader(data_pair.Value),
                data_pair.Key
            );
        }
    }

    public MemoryStream saveMapsData()
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter f = new BinaryWriter(stream);
        saveMapsData(f);
        // Rewinds so the caller reads the serialized block from its start.
        stream.Seek(0, SeekOrigin.Begin);

        return stream;
    }

    public void saveMapsData(BinaryWriter f)
    {
        Dictionary<string, MemoryStream> data =
            this.mode == 0 ? this.data : auxData;

        // For one entry "A" holding 3 bytes, this writes the int32 1, the length-prefixed string
        // "A", the int32 3 and then the 3 bytes.
        f.Write(data.Count);
        foreach (KeyValuePair<string, MemoryStream> data_pair in data)
        {
            byte[] data_buffer = data_pair.Value.ToArray();
            f.Write(data_pair.Key);
            f.Write(data_buffer.Length);
            f.Write(data_buffer);
        }
    }

    public Dictionary<string, MemoryStream> loadMapsData(BinaryReader f)
    {
        Dictionary<string, MemoryStream> data =
            new Dictionary<string, MemoryStream>();

        int n_of_datas = f.ReadInt32();
        for (int i = 0; i < n_of_datas; i++)
        {
            string preName = f.ReadString();
            int datalen = f.ReadInt32();
            byte[] datasave = f.ReadBytes(datalen);
            data[preName] = new MemoryStream(datasave);
        }
        
        return data;
    }

    public void editNormalData()
    {
        if (this.mode != 0)
        {
            print("Maps: Enter normal mode");
            this.mode = 0;
        }
    }

    public void editAuxData()
    {
        if (this.mode != 1)
        {
            print("Maps: Enter aux mode");
            // Entering aux mode drops any earlier aux snapshots, while the normal store is kept as
            // it was and is used again when normal mode returns.
            this.auxData = new Dictionary<string, MemoryStream>();
            this.mode = 1;
        }
    }

    public bool isNormalMode()
    {
        return this.mode == 0;
    }

}
