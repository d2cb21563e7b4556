using UnityEngine;
using System.IO;

//Clase que sirve para serializar un archivo en el disco duro.
[System.Serializable]
public class Progres
{
    /// <summary>
    /// Copied from lvPlayed, the count of levels won.
    /// </summary>
    public int unlockLv;
    public bool[] collection;

    public Progres(_SceneMananger save)
    {
        unlockLv = save.lvPlayed;
        // Always 15 entries, so save.collectabel must hold at least 15.
        collection = new bool[15];
        
        for (int i = 0; i < 15; i++)
        {
            collection[i] = save.collectabel[i];
        }
    }
}


public static class SaveSystem
{
    public static void saveProgres(_SceneMananger save)
    {
        //guarda en la misma locacion donde se guardan los otros. En este caso tiene la extencion tws
        string path = Application.persistentDataPath + "/Progress.tsw";

        //Se crea un objeto Progres, que será quien se serialice con los datos del _SceneManager del nivel
        Progres data = new Progres(save);

        //Se serializa el objeto como JSON y se escribe en el archivo, reemplazando el anterior
        File.WriteAllText(path, JsonUtility.ToJson(data));
    }



    public static Progres LoadProgres()
    {
        string path = Application.persistentDataPath + "/Progress.tsw";

        //Comprobación de existencia de archivo tsw con el path seteado
        if(File.Exists(path))
        {
            //Se lee el archivo y se deserializa; si no se puede leer se retorna null
            Progres data = null;

            try
            {
                // JsonUtility throws ArgumentException on malformed JSON; that case is logged and
                // returns null, just like a missing file.
                data = JsonUtility.FromJson<Progres>(File.ReadAllText(path));
            }
            catch (System.ArgumentException)
            {
                Debug.LogError("Save file could not be read in " + path);
            }

            return data;
        }
        else
        {
            Debug.LogError("Save file not found in " + path);
            // Callers treat null as "no save yet" and create a fresh one.
            return null;
        }
    }
}
