using UnityEngine;

/// <summary>
/// The character selection screen: its buttons choose the character id 1 to 10 that GameManager
/// animates, show that character and open the play screen over the rear-camera feed.
/// </summary>
public class CharacterSelectionController : MonoBehaviour
{
    public static CharacterSelectionController Instance;

    public int CurrentCharacterID = 1;

    /// <summary>
    /// Element id-1 is character id's object, holding its Renderer and FramesAnimationN.
    /// </summary>
    public GameObject[] Characters;

    /// <summary>
    /// The play screen's quad that shows the camera feed.
    /// </summary>
    public Transform WebCamQuad;

    private void Awake()
    {
        // Only the first instance becomes Instance; later ones leave it unchanged.
        if ( null == Instance )
        {
            Instance = this;
        }
    }

    public void Action_SelectCharacter( int id )
    {
        CurrentCharacterID = id;

        // Only the chosen character shows; an id outside 1 to 10 shows none.
        for( int i = 0; i < Characters.Length; i++ )
        {
            Characters[i].SetActive(i + 1 == id);
        }

        WebCamManager.StartRearCam(WebCamQuad);

        GameManager.Instance.ActiveScreen(3);
    }
}
