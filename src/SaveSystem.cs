/*
 * A scene-surviving singleton holds the player's position, yaw, level and saved flag. Save writes
 * them as JSON to playerInfo.dat under the persistent data path, and Load reads them back. Other
 * scripts queue scene names through addSceneToUnload, and the next Update unloads them
 * asynchronously.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class SaveSystem : MonoBehaviour
{

    public static SaveSystem instance;

    public List<string> scenesToUnload = new List<string>();


    public Vector3 pos;
    public bool saved;
    public float rot;
    public string level;


    void Awake()
    {
        // The first instance survives scene loads. Any copy arriving with a later scene destroys
        // itself, so instance keeps one object.
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        if(scenesToUnload.Count > 0)
        {
            //Loop through the scene queue and call the actual unloading
            foreach (string scene in scenesToUnload)
            {
                SceneManager.UnloadSceneAsync(scene);
            }
            //Clear the queue
            scenesToUnload.Clear();
        }
    }

    public void addSceneToUnload(string name)
    {
        scenesToUnload.Add(name);
    }

    public void setPos(Vector3 p)
    {
       
        // Compares the stored level, so setLevel must run before setPos for the check to see the
        // current level.
        if(level == "ToHome1")
        {
            pos.x = 155.1f;
            pos.y = 20.04f;
            pos.z = 130.2f;
        }
        else
        {
            // Stored x is shifted by 2, so p.x = 10 is stored as 12.
            pos.x = p.x + 2;
            pos.y = p.y;
            pos.z = p.z;
        }
    }

    public Vector3 getPos()
    {
        return pos;
    }

    public void setRot(float p)
    {
        rot = p;
    }

    public float getRot()
    {
        return rot;
    }

    public void setLevel(string l)
    {
        level = l;
    }

    public string getLevel()
    {
        return level;
    }

    public void setSaved(bool l)
    {
        saved = l;
    }

    public bool isSaved()
    {
        return saved;
    }


    public void Save()
    {

        PlayerData data = new PlayerData();

        data.x = pos.x;
        data.y = pos.y;
        data.z = pos.z;
        data.r = rot;
        data.l = level;

        // JsonUtility writes the public fields of PlayerData, so pos, rot and level are saved as
        // last set.
        File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            PlayerData data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat"));

            // A position saved with x = 12 loads as 14, because the shift of 2 is applied again
            // here.
            if(data.l == "xxHome")
            {
                pos.x = 841.2722f;
                pos.y = 1.210763f;
                pos.z = 170.8203f;
            }
            else {
                pos.x = data.x + 2;
                pos.y = data.y;
                pos.z = data.z;
            }



            rot = data.r;

            // Marks that saved data was found. With no file, saved becomes false and pos and rot
            // keep their current values.
            saved = true;
        }
        else
        {
            saved = false;
        }
    }
}





/// <summary>
/// Serializable plain class whose public fields JsonUtility maps to and from the save file.
/// </summary>
[System.Serializable]
class PlayerData
{

    public float x;
    public float y;
    public float z;
    public float r;
    public string l;
  

}
