// The typed commands that stand for the player's hands and eyes: button clicks, pointer hovers, the
// input axes, waiting (frames run only then), and a text screen of what the active objects show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Commands
{
    public static string Run(string line)
    {
        // Splitting on spaces with empty entries removed lets extra spaces between words pass, and
        // words[0] is the command word.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // rest keeps the text after the command word with its inner spaces, since object names
        // such as Main Camera contain spaces: where Main Camera gives rest Main Camera.
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
        float value = 0f;
        // Parsed with the invariant culture so 0.5 reads the same on any locale; only axis and
        // wait use it, and both also check the word count.
        bool number = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        if (words.Length == 0)
        {
            return "";
        }
        else if (words[0] == "click" && words.Length > 2)
        {
            // The last word is the method and everything between is the object name: click Main
            // Camera Start gives Main Camera and Start; more than two words guarantee that rest
            // holds a space.
            return Click(rest.Substring(0, rest.LastIndexOf(' ')).Trim(), words[words.Length - 1]);
        }
        else if ((words[0] == "hover" || words[0] == "leave") && words.Length > 1)
        {
            return Point(rest, words[0] == "hover");
        }
        else if (words[0] == "axis" && words.Length == 3 && number)
        {
            Input.SetAxis(words[1], value);
            return "";
        }
        else if (words[0] == "wait" && words.Length == 2 && number)
        {
            // The wait becomes whole frames: with a step of 0.02 seconds, wait 0.05 gives 2.5,
            // which Math.Round takes to 2 because halves go to the even number; a zero or negative
            // wait runs no frame.
            for (int frame = 0; frame < Math.Round(value / Engine.Step); frame++)
            {
                Engine.RunFrame();
            }
            return "";
        }
        else if (words[0] == "show" && words.Length == 1)
        {
            return Show();
        }
        else if (words[0] == "where" && words.Length > 1)
        {
            return Where(rest);
        }
        // Also reached when a known word has the wrong shape, such as axis with no value or show
        // with extra words.
        return "Unknown command: " + line.Trim();
    }

    // A UI button press: the public method of that name on one of the active object's components.
    static string Click(string objectName, string methodName)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            return "No active object named " + objectName;
        }
        // Only the first component, in GetComponents order, that has the method is called; later
        // components are not tried.
        foreach (Component component in target.GetComponents<Component>())
        {
            // Type.EmptyTypes matches only a parameterless overload, so a method that takes
            // arguments counts as no button.
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (method != null)
            {
                try
                {
                    method.Invoke(component, null);
                }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine(e.InnerException);
                }
                return "";
            }
        }
        return objectName + " has no button " + methodName;
    }

    static string Point(string objectName, bool enter)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            return "No active object named " + objectName;
        }
        if (enter)
        {
            // Every component that handles the event gets it, each with a fresh, empty
            // PointerEventData.
            foreach (IPointerEnterHandler handler in target.GetComponents<IPointerEnterHandler>())
            {
                handler.OnPointerEnter(new PointerEventData());
            }
        }
        else
        {
            foreach (IPointerExitHandler handler in target.GetComponents<IPointerExitHandler>())
            {
                handler.OnPointerExit(new PointerEventData());
            }
        }
        return "";
    }

    static string Show()
    {
        List<string> lines = new List<string> { "Scene: " + Engine.Scene };
        foreach (GameObject obj in Engine.Objects)
        {
            List<string> texts = new List<string>();
            // Empty texts are dropped and a multi-line text is flattened with blank lines removed:
            // Level 2, a blank line and HP 10 print as Level 2 / HP 10; several texts on one
            // object are joined with a bar.
            foreach (TMP_Text text in obj.GetComponents<TMP_Text>())
            {
                if (text.text.Length > 0)
                {
                    texts.Add(string.Join(" / ", text.text.Split('\n', StringSplitOptions.RemoveEmptyEntries)));
                }
            }
            // activeSelf reads only the object's own flag, and an object with no non-empty text is
            // not listed.
            if (obj.activeSelf && texts.Count > 0)
            {
                lines.Add(obj.name + ": " + string.Join(" | ", texts));
            }
        }
        return string.Join("\n", lines);
    }

    static string Where(string objectName)
    {
        List<string> lines = new List<string>();
        foreach (GameObject obj in Engine.Objects)
        {
            if (obj.activeSelf && obj.name == objectName)
            {
                lines.Add("  " + obj.transform.position + " scale " + obj.transform.localScale);
            }
        }
        // The count is put first once the loop has found every match, so a name with no active
        // match still answers, as 0 active broccoli.
        lines.Insert(0, lines.Count + " active " + objectName);
        return string.Join("\n", lines);
    }
}
