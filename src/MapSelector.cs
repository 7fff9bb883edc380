/*
 * Loads the scene whose build index is Map when this UI element is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MapSelector : MonoBehaviour, IPointerClickHandler
{
    public int Map;

    public void OnPointerClick(PointerEventData eventData)
    {
        SceneManager.LoadScene(Map);
    }
}
