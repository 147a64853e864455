/*
 * Starts a dialogue on the first DialogueManager found, either when TriggerDialogue is called or
 * once from Update when both flags are set. Clearing triggerdialogeFirst stops repeats.
 */
using UnityEngine;
public class DialogueTrigger : MonoBehaviour
{
    public bool triggerdialoge;
    public bool triggerdialogeFirst;


    public Dialogue dialogue;
    private void Update()
    {

        if (triggerdialoge && triggerdialogeFirst)
        {
            FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
            triggerdialogeFirst = false;
        }
    }

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
    }
}
