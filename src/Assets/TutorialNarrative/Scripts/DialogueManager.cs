/*
 * Shows a dialogue box that types out a Dialogue's sentences one letter at a time, animating a
 * portrait as it goes. StartDialogue fills a queue, and each DisplayNextSentence call types the
 * next sentence. Once the queue is empty, it closes the box and may start a cutscene or return to
 * the first scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Dialogue
{
    public string name;

    public Animator portrait;

    [TextArea(3, 10)]
    public string[] sentences;
}
public class DialogueManager : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;

    public Animator animator;

    /// <summary>
    /// Created in Start, so StartDialogue must not run before it.
    /// </summary>
    private Queue<string> sentences;

    public Animator talkingPortrait;

    [Header("CutSceneTrigger 1")]
    public CinematicManager cine;
    public bool CutScene1Trigger;
    public Animator CutScene1;
    public string NameCutScene1;

    public bool irAMenu;

    public GameObject tutProp1;

    public GameObject tutProp2;
    public LoadingWallSlide wall;

    // Start is called before the first frame update
    void Start()
    {
        if (tutProp2 != null)
        {
            tutProp2.SetActive(false);
        }
        
       
        sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {
        talkingPortrait = dialogue.portrait;
        animator.SetBool("IsOpen", true);
        nameText.text = dialogue.name;

        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            // All coroutines stop before LoadingWallMenu starts, so the scene load is not
            // cancelled. Typing of the last sentence ends here.
            StopAllCoroutines();
            EndDialogue();
            if (CutScene1Trigger)
            {
                cine.Cutscene1Trigger = true;
                cine.Cutscene1Go1 = true;
                CutScene1.SetTrigger(NameCutScene1);
            }

            if (irAMenu)
            {
                if (wall != null)
                {
                    wall.SlideIn();
                }

                StartCoroutine(LoadingWallMenu());
            }
            return;
        }
        string sentence = sentences.Dequeue();
        // Stopping first cancels a sentence still being typed, so advancing early skips the rest
        // of it.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    private IEnumerator LoadingWallMenu()
    {
        yield return new WaitForSeconds(0.5f);
        // Build index 0 loads after half a second of scaled time while the wall slide plays.
        SceneManager.LoadScene(0);
    }

    IEnumerator TypeSentence (string sentence)
    {
        dialogueText.text = string.Empty;
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            // Each letter waits twice, and each wait lasts at least one frame. Typing speed
            // therefore follows frame rate, at about one letter every two frames.
            yield return new WaitForSeconds(0.005f);
            talkingPortrait.SetBool("talk",true);
            yield return new WaitForSeconds(0.005f);
            talkingPortrait.SetBool("talk", false);
        }
    }

    void EndDialogue()
    {
        animator.SetBool("IsOpen", false);

        if (tutProp2 != null)
        {
            tutProp2.SetActive(true);
        }
        if (tutProp1 != null)
        {
            Destroy(tutProp1);
        }

    }
}
