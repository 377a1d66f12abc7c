/*
 * Loads the scene named in SceneName when LoadLevel is called, replacing the scenes that are
 * currently loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Taltalor.Kubikos
{
    public class LoadSceneByName : MonoBehaviour
    {
        public string SceneName;

        public void LoadLevel()
        {
            SceneManager.LoadScene(SceneName);
        }
    }
}
