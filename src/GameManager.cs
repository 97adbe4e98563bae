/*
 * Drives the app's three screens (title, character selection, play area) and the per-character
 * frame animation with its sound. ActiveScreen is the single switch: it hides every screen and
 * then shows the one asked for. The button handlers call it, some after showing an interstitial ad
 * or a short loading overlay. Action_StartAnimationButton and Action_CharacterSelectionFromPlay
 * share isAnimationStart. Both read CharacterSelectionController.Instance.CurrentCharacterID to
 * pick which FramesAnimation singleton to start or stop, and they share one AudioSource, so only
 * one character's sound plays at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject UI_LoadingScreen;
    public static GameManager Instance;
    public GameObject TitleScreen;
    public GameObject CharacterSelectionScreen;
    public GameObject PlayAreScreen;

    /// <summary>
    /// Clip N belongs to character id N and is loaded into _audioSource when that character's
    /// animation starts.
    /// </summary>
    public AudioClip Animation_Sound_1;
    public AudioClip Animation_Sound_2;
    public AudioClip Animation_Sound_3;
    public AudioClip Animation_Sound_4;
    public AudioClip Animation_Sound_5;
    public AudioClip Animation_Sound_6;
    public AudioClip Animation_Sound_7;
    public AudioClip Animation_Sound_8;
    public AudioClip Animation_Sound_9;
    public AudioClip Animation_Sound_10;
    public AudioSource _audioSource;

    /// <summary>
    /// Set false in Start and Action_StartButton, and true by ActiveScreen(2) and
    /// Action_CharacterSelectionFromPlay.
    /// </summary>
    private bool isFromGameplay = false;

    /// <summary>
    /// True while the selected character's frame animation and sound run. It is flipped by each
    /// press of Action_StartAnimationButton and cleared on the way back to character selection.
    /// </summary>
    public bool isAnimationStart = false;

    /// <summary>
    /// The screen id from ActiveScreen (1 title, 2 selection, 3 play); the character id is read
    /// from CharacterSelectionController.
    /// </summary>
    public int CurrentScreenID = 1;

    /// <summary>
    /// Keeps the first GameManager as Instance; a later one leaves it unchanged and is not
    /// destroyed. GoogleMobileAdsDemoScript.instance must already be set when this runs, or the ad
    /// requests throw. Requesting the interstitial here loads it ahead of Action_StartButton
    /// showing it.
    /// </summary>
    private void Start()
    {
        if ( null == Instance )
        {
            Instance = this;
        }
        GoogleMobileAdsDemoScript.instance.RequestBanner();
        GoogleMobileAdsDemoScript.instance.RequestInterstitial();

        isFromGameplay = false;
    }

    /// <summary>
    /// Hiding all three screens first ensures at most one is visible. An id other than 1, 2 or 3
    /// leaves every screen hidden and CurrentScreenID unchanged. Example: ActiveScreen(3) from the
    /// title hides TitleScreen, sets CurrentScreenID to 3 and shows PlayAreScreen.
    /// </summary>
    public void ActiveScreen( int id )
    {
        if( TitleScreen.activeInHierarchy )
        {
            TitleScreen.SetActive(false);
        }

        if( CharacterSelectionScreen.activeInHierarchy )
        {
            CharacterSelectionScreen.SetActive(false);
        }

        if( PlayAreScreen.activeInHierarchy )
        {
            PlayAreScreen.SetActive(false);
        }

        if( 1 == id )
        {
            CurrentScreenID = 1;
            TitleScreen.SetActive(true);
        }
        else if( 2 == id )
        {
            if( false == isFromGameplay )
            {
                isFromGameplay = true;
            }

            CurrentScreenID = 2;
            CharacterSelectionScreen.SetActive(true);
        }
        else if( 3 == id )
        {
            CurrentScreenID = 3;
            PlayAreScreen.SetActive(true);
        }
    }

    /// <summary>
    /// Coroutine that after two seconds sets CurrentScreenID to 2 and shows the selection screen.
    /// Unlike ActiveScreen, it hides none of the other screens.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2);
        CurrentScreenID = 2;
        CharacterSelectionScreen.SetActive(true);
    }
    /// <summary>
    /// Returns to character selection. If an animation is running, it clears the flag and stops
    /// that character's frames and the shared sound. Unlike the stop path of
    /// Action_StartAnimationButton, this does not reset the texture to frame 0, so the character
    /// keeps the frame it stopped on.
    /// </summary>
    public void Action_CharacterSelectionFromPlay()
    {
        isFromGameplay = true;

        ActiveScreen(2);    

        // A character id outside 1 to 10 still clears the flag here but stops nothing.
        if( isAnimationStart  )
        {
            isAnimationStart = false;

            if( 1 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation1.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 2 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation2.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 3 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation3.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 4 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation4.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 5 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation5.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 6 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation6.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 7 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation7.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 8 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation8.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 9 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation9.Instance.StopAnimation();
                _audioSource.Stop();
            }

            else if( 10 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation10.Instance.StopAnimation();
                _audioSource.Stop();
            }
        }
    }

    /// <summary>
    /// Reached only through Invoke by its string name, so renaming this method breaks the delayed
    /// hide without any compile error.
    /// </summary>
    void Close_UILoading()
    {
        UI_LoadingScreen.SetActive(false);
    }

    /// <summary>
    /// The loading overlay appears for one second only when some network is reachable. The
    /// interstitial is shown either way, and then the selection screen replaces the title.
    /// </summary>
    public void Action_StartButton()
    {
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            UI_LoadingScreen.SetActive(true);
            Invoke("Close_UILoading", 1);
        }

        GoogleMobileAdsDemoScript.instance.ShowInterstitial();

        isFromGameplay = false; 

        ActiveScreen(2);
    }

    /// <summary>
    /// OpenURL hands the address to the platform's browser or store app; the game itself keeps
    /// running.
    /// </summary>
    public void Action_MoreButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }

    public void Action_Privacypolicy()
    {
        Application.OpenURL("https://docs.google.com/document/d/DOCUMENT_ID/edit?usp=sharing");
    }

    public void Action_Link1()
    {
         Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.policewalkietalkieradio");
    }

    public void Action_Link2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.sirenssoundmelodiesmegapacksimulator");
    }

    public void Action_Link3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.sirenpoliceflashersoundcamerasimulator");
    }

    public void Action_RatingButton()
    {
        Debug.Log("Rating");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.dragonhologramlasercamera");
    }

    /// <summary>
    /// Application.Quit has no effect in the Unity editor, only in a built player.
    /// </summary>
    public void Action_ExitButton()
    {
        Debug.Log("Apllication Quit");
        Application.Quit();
    }

    /// <summary>
    /// Each press toggles the selected character's animation. Example: with the flag false and
    /// character id 4, FramesAnimation4 starts, Animation_Sound_4 becomes the clip and plays, and
    /// the flag turns true. The next press stops both and shows frame 0. The flag flips even when
    /// the id is outside 1 to 10, in which case nothing starts or stops.
    /// </summary>
    public void Action_StartAnimationButton()
    {
       Debug.Log("Is animation start : "+isAnimationStart);
       
        if( false == isAnimationStart )
        {
            isAnimationStart = true;

            if( 1 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation1.Instance.StartAnimation();
                // The clip must be assigned before Play because the one AudioSource is shared by
                // all ten characters.
                _audioSource.clip = Animation_Sound_1;
                _audioSource.Play();
            }

            else if( 2 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation2.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_2;
                _audioSource.Play();
            }

            else if( 3 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation3.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_3;
                _audioSource.Play();
            }

            else if( 4 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation4.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_4;
                _audioSource.Play();
            }

            else if( 5 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation5.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_5;
                _audioSource.Play();
            }

            else if( 6 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation6.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_6;
                _audioSource.Play();
            }

            else if( 7 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation7.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_7;
                _audioSource.Play();
            }

            else if( 8 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation8.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_8;
                _audioSource.Play();
            }

            else if( 9 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation9.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_9;
                _audioSource.Play();
            }

            else if( 10 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation10.Instance.StartAnimation();
                _audioSource.clip = Animation_Sound_10;
                _audioSource.Play();
            }
        }

        else
        {
            // Besides stopping, each branch puts textureArray[0] back on the renderer's material
            // so the character rests on its first frame. This requires that character's
            // textureArray to be non-empty.
            isAnimationStart = false;

            if( 1 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation1.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation1.Instance.rendererDelegate.material.mainTexture = FramesAnimation1.Instance.textureArray[ 0 ];
            }

            else if( 2 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation2.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation2.Instance.rendererDelegate.material.mainTexture = FramesAnimation2.Instance.textureArray[ 0 ];
            }

            else if( 3 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation3.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation3.Instance.rendererDelegate.material.mainTexture = FramesAnimation3.Instance.textureArray[ 0 ];
            }

            else if( 4 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation4.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation4.Instance.rendererDelegate.material.mainTexture = FramesAnimation4.Instance.textureArray[ 0 ];
            }

            else if( 5 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation5.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation5.Instance.rendererDelegate.material.mainTexture = FramesAnimation5.Instance.textureArray[ 0 ];
            }

            else if( 6 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation6.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation6.Instance.rendererDelegate.material.mainTexture = FramesAnimation6.Instance.textureArray[ 0 ];
            }

            else if( 7 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation7.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation7.Instance.rendererDelegate.material.mainTexture = FramesAnimation7.Instance.textureArray[ 0 ];
            }

            else if( 8 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation8.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation8.Instance.rendererDelegate.material.mainTexture = FramesAnimation8.Instance.textureArray[ 0 ];
            }

            else if( 9 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation9.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation9.Instance.rendererDelegate.material.mainTexture = FramesAnimation9.Instance.textureArray[ 0 ];
            }

            else if( 10 == CharacterSelectionController.Instance.CurrentCharacterID )
            {
                FramesAnimation10.Instance.StopAnimation();
                _audioSource.Stop();
                FramesAnimation10.Instance.rendererDelegate.material.mainTexture = FramesAnimation10.Instance.textureArray[ 0 ];
            }

        }
    }
}
