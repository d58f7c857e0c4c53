// The engine's part for the game: builds a scene's objects, wires what the editor would wire,
// wakes the scripts, turns typed button names into clicks and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Builds the menu and sends Awake and Start before the first screen is printed, since Screen and
// Click both work only on the objects that Load has registered.
Scene.Load(0);
// The stub's Application.Quit only sets isQuitting, so after a click that quits, the loop ends at
// this check instead of printing another screen.
while (!Application.isQuitting)
{
    Console.WriteLine(Scene.Screen());
    var line = Console.ReadLine();
    // ReadLine gives null once input ends, whether from a closed console or the end of piped
    // input; stopping here keeps Trim from running on null.
    if (line == null)
    {
        break;
    }
    // Trimming lets " 5 " match the button named "5"; names are then compared exactly, including
    // case.
    if (!Scene.Click(line.Trim()))
    {
        Console.WriteLine("nothing clicked: " + line);
    }
}

public static class Scene
{
    /// <summary>
    /// Every GameObject made through Make, in creation order. Click searches only this list, and
    /// Awake and Start reach only these objects, in this order.
    /// </summary>
    static List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Set only when scene 1 is built and not cleared by Load(0). The side buttons' lambdas read it
    /// when clicked, not when they are made.
    /// </summary>
    public static controller board;

    static GameObject Make(string name, GameObject parent = null)
    {
        var made = new GameObject(name, parent);
        objects.Add(made);
        return made;
    }

    /// <summary>
    /// When click is null the stub's event stays as it was, because adding null to a delegate
    /// leaves it unchanged, so the button does nothing until another listener is added.
    /// </summary>
    static Button MakeButton(string name, Action click, GameObject parent = null)
    {
        var made = Make(name, parent).AddComponent<Button>();
        made.onClick.AddListener(click);
        return made;
    }

    /// <summary>
    /// The label and button are children of the panel, so hiding the panel also hides the button
    /// from Click through activeInHierarchy.
    /// </summary>
    static player MakeSide(string side)
    {
        var panel = Make(side + " panel");
        return new player
        {
            panel = panel.AddComponent<Image>(),
            text = Make(side + " label", panel).AddComponent<Text>(),
            btn = MakeButton(side, () => board.startside(side), panel),
        };
    }

    /// <summary>
    /// Builds scene 0 (the menu) or 1 (the board), then sends Awake and Start to every object.
    /// </summary>
    public static void Load(int level)
    {
        // Drops the previous scene's objects, so its buttons can no longer be clicked and its
        // scripts get no further messages.
        objects.Clear();
        Application.loadedLevel = level;
        if (level == 0)
        {
            var menu = Make("menu").AddComponent<button>();
            MakeButton("play", menu.buttons);
            MakeButton("exit", menu.exit);
            Make("ads").AddComponent<adsunity>().yourButton = MakeButton("ad", null);
        }
        else
        {
            board = Make("board").AddComponent<controller>();
            // Cell i is named i + 1, so the button "5" writes its mark to btnlist[4].
            board.btnlist = new Text[9];
            for (int i = 0; i < 9; i++)
            {
                var cell = MakeButton((i + 1).ToString(), null);
                var block = cell.gameObject.AddComponent<GridBlock>();
                cell.onClick.AddListener(block.SetBlock);
                // Cells start locked; the tests expect them to open only after a side is picked.
                cell.interactable = false;
                block.btn = cell;
                // The same Text is the block's btntext and the board's list entry, so a mark the
                // block writes is what Screen prints.
                block.btntext = board.btnlist[i] = Make("mark", cell.gameObject).AddComponent<Text>();
            }
            board.X = MakeSide("X");
            board.O = MakeSide("O");
            board.choosing = Make("choosing");
            board.gameover = Make("gameover");
            board.WINtext = Make("wintext", board.gameover).AddComponent<Text>();
            board.restartbtn = MakeButton("restart", board.Restart).gameObject;
            board.ActiveplayerColor = new playerColor { panelColor = new Color(1, 1, 0, 1), textColor = new Color(0, 0, 0, 1) };
            board.InActiveplayerColor = new playerColor { panelColor = new Color(0.5f, 0.5f, 0.5f, 1), textColor = new Color(1, 1, 1, 1) };
        }
        // Every object gets Awake before any object gets Start. By then all of the board's fields
        // above are already set.
        objects.ForEach(o => o.SendMessage("Awake"));
        objects.ForEach(o => o.SendMessage("Start"));
    }

    /// <summary>
    /// Clicks the button of that name when it is interactable and shown, and builds the scene
    /// that the click loaded. Answers whether anything was clicked.
    /// </summary>
    public static bool Click(string name)
    {
        // The level is taken before the click, so a listener that calls Application.LoadLevel can
        // be detected afterwards.
        var level = Application.loadedLevel;
        // The first button with that exact name wins. The "mark" Text objects carry no Button, so
        // they are never matched.
        var target = objects.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.gameObject.name == name);
        // A button is hidden if it or any parent is inactive, as with a side button inside a
        // hidden panel.
        if (target == null || !target.interactable || !target.gameObject.activeInHierarchy)
        {
            return false;
        }
        target.onClick.Invoke();
        // The scene is rebuilt only when the index changed; LoadLevel with the current index
        // leaves the objects as they are.
        if (Application.loadedLevel != level)
        {
            Load(Application.loadedLevel);
        }
        return true;
    }

    public static string Screen()
    {
        if (Application.loadedLevel == 0)
        {
            return "menu: " + string.Join(" ", objects.Where(o => o.GetComponent<Button>() != null).Select(o => o.name));
        }
        var screen = "";
        for (int i = 0; i < 9; i++)
        {
            var mark = board.btnlist[i].text;
            // An empty cell shows its number, and the row breaks after i = 2, 5 and 8. After X is
            // placed in cell 1 the grid reads "X 2 3", "4 5 6", "7 8 9".
            screen += (mark == "" ? (i + 1).ToString() : mark) + (i % 3 == 2 ? "\n" : " ");
        }
        foreach (var side in new[] { board.X, board.O })
        {
            // The turn is found only by comparing panel colors by value; if neither panel has the
            // active color, no turn line is printed.
            if (side.panel.color == board.ActiveplayerColor.panelColor)
            {
                screen += "turn: " + side.btn.gameObject.name + "\n";
            }
        }
        if (board.choosing.activeSelf)
        {
            screen += "pick a side: X or O\n";
        }
        if (board.gameover.activeSelf)
        {
            screen += board.WINtext.text + "\n";
        }
        if (board.restartbtn.activeSelf)
        {
            screen += "restart\n";
        }
        return screen;
    }
}
