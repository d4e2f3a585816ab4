/*
 * Records placed buildings in a fixed ring buffer and persists them through PlayerPrefs. AddBuild
 * writes type, position and Euler angles into the next slot, wrapping to 0 at the end so the
 * oldest entry gets overwritten. SaveAllBuilds stores each slot whose type is not None.
 * LoadAllBuilds instantiates a Resources prefab named after each saved type at the saved pose.
 */
using UnityEngine;

[System.Serializable]
public class Build {
    public ItemType it;
    public float x, y, z;
    public float a, b, c;
}

public class BuildSaver : MonoBehaviour {
    public Build[] builds;
    int k;
    GameObject g;
    public int currentNum;
    public void AddBuild (ItemType it, Transform tr) {
        // The index moves before writing. Starting from currentNum 0, the first build lands in
        // slot 1; with 3 slots and currentNum 2, the next build goes to slot 0.
        currentNum++;
        if (currentNum >= builds.Length) {
            currentNum = 0;
        }
        builds [currentNum].it = it;
        builds [currentNum].x = tr.position.x;
        builds [currentNum].y = tr.position.y;
        builds [currentNum].z = tr.position.z;
        builds [currentNum].a = tr.rotation.eulerAngles.x;
        builds [currentNum].b = tr.rotation.eulerAngles.y;
        builds [currentNum].c = tr.rotation.eulerAngles.z;
    }
    public void SaveAllBuilds () {
        Debug.Log ("START SAVE ALL BUILDINGS");
        for (int i = 0; i < builds.Length; i++) {
            if (builds [i].it != ItemType.None) {
                // Keys join "bd", the slot index and a letter, so slot 4's x is "bd4x". The type
                // is saved by its enum name, which LoadAllBuilds passes to Resources.Load.
                PlayerPrefs.SetString ("bd" + i.ToString () + "t", builds [i].it.ToString ());
                PlayerPrefs.SetFloat ("bd" + i.ToString () + "x", builds [i].x);
                PlayerPrefs.SetFloat ("bd" + i.ToString () + "y", builds [i].y);
                PlayerPrefs.SetFloat ("bd" + i.ToString () + "z", builds [i].z);
                PlayerPrefs.SetFloat ("bd" + i.ToString () + "a", builds [i].a);
                PlayerPrefs.SetFloat ("bd" + i.ToString () + "b", builds [i].b);
                PlayerPrefs.SetFloat ("bd" + i.ToString () + "c", builds [i].c);
            }
        }
        PlayerPrefs.SetInt ("currentNum", currentNum);
        Debug.Log ("SAVE ALL BUILDINGS");
    }
    public void LoadAllBuilds () {
        if (PlayerPrefs.HasKey ("currentNum")) {
            currentNum = PlayerPrefs.GetInt ("currentNum");
        } else {
            currentNum = 0;
        }
        for (int i = 0; i < builds.Length; i++) {
            if (PlayerPrefs.HasKey ("bd" + i.ToString () + "t")) {
                Instantiate (Resources.Load (PlayerPrefs.GetString ("bd" + i.ToString () + "t")),
                    new Vector3 (
                        PlayerPrefs.GetFloat ("bd" + i.ToString () + "x"),
                        PlayerPrefs.GetFloat ("bd" + i.ToString () + "y"),
                        PlayerPrefs.GetFloat ("bd" + i.ToString () + "z")
                    ),
                    Quaternion.Euler (
                        PlayerPrefs.GetFloat ("bd" + i.ToString () + "a"),
                        PlayerPrefs.GetFloat ("bd" + i.ToString () + "b"),
                        PlayerPrefs.GetFloat ("bd" + i.ToString () + "c")
                    )
                );
            }
        }
    }
    void Update () {
        // k counts frames: after ten increments, the next Update sets k to 20 and loads, so
        // loading happens just once.
        if (k < 10) {
            k++;
        } else if (k == 10) {
            k = 20;
            LoadAllBuilds ();
        }
    }
}
