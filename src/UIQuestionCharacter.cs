/*
 * Shows a question with one button through the scene's single instance. Ask writes both texts and
 * keeps the callback, replacing any earlier one, and OnButton answers it with 0.
 */
using System;
using UnityEngine;

public class UIQuestionCharacter : MonoBehaviour
{
    public enum ButtonIcon
    {
        none
    }

    public enum Character
    {
        mechanic
    }

    public UIText question;
    public UIText button;
    Action<int> onAnswer;

    // The icon, character, animate and modal are not shown: the question is plain text.
    public static void Ask(string text, string buttonText, ButtonIcon icon, Action<int> onAnswer, Character character, bool animate, bool modal)
    {
        UIQuestionCharacter asker = UtilsMonoSceneSingleton<UIQuestionCharacter>.Instance;
        asker.question.Text = text;
        asker.button.Text = buttonText;
        asker.onAnswer = onAnswer;
    }

    public void OnButton()
    {
        // Before any Ask, onAnswer is null and this call throws.
        onAnswer(0);
    }
}
