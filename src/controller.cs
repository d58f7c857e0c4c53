/*
 * Runs a two-player tic-tac-toe round over nine cell labels. Awake hides the end screens and hands
 * itself to every cell's GridBlock. startside then picks the first mark, highlights that player
 * and unlocks the board. Each cell click calls endturn, which checks for a line or a full board
 * before swapping turns. Restart clears the labels and returns to the side-choosing panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class controller : MonoBehaviour
{
    /// <summary>
    /// Nine labels in row-major order (0-2 top row), each under a cell button holding a GridBlock;
    /// the index triples in endturn depend on this order.
    /// </summary>
    public Text[] btnlist;

    private string playersid;
    
    public GameObject gameover;

    public Text WINtext;

    /// <summary>
    /// Moves made this round; 9 with no line means the board is full.
    /// </summary>
    private int turnCount;

    public GameObject restartbtn;

    public player X;
    public player O;
    public playerColor ActiveplayerColor;
    public playerColor InActiveplayerColor;

    public GameObject choosing;

    void Awake()
    {
        gameover.SetActive(false);
        setgamereferenceONbutton();

        turnCount = 0;

        restartbtn.SetActive(false);
    }
    
    void setgamereferenceONbutton()
    {
        for (int i = 0; i < btnlist.Length; i++)
        {
            // The label sits under its cell, so the parent lookup reaches that cell's GridBlock.
            btnlist[i].GetComponentInParent<GridBlock>().setReference(this);
        }
    }

    /// <summary>
    /// Any value other than "X" highlights O, but it is still the mark written into cells.
    /// </summary>
    public void startside(string startside)
    {
            playersid = startside;

            if (playersid == "X")
            {
                setplayerColors(X, O);
            }
            else
            {
                setplayerColors(O, X);
            }

            startGame();
    }

    void startGame()
    {
        setInteractableBoard(true);

        setplayerbtn(false);

        choosing.SetActive(false);
    }

    public string Getplayersid()
    {
        return playersid;
    }

    public void endturn()
    {
        turnCount++;
        // Only the mover's mark is tested, because only the cell just taken can complete a new
        // line; for example X on 2, 4 and 6 matches the anti-diagonal. All eight lines are
        // covered.
        if (btnlist[0].text == playersid && btnlist[1].text == playersid && btnlist[2].text == playersid)
        {
            GameOver(playersid);
        }

        else if (btnlist[3].text == playersid && btnlist[4].text == playersid && btnlist[5].text == playersid)
        {
            GameOver(playersid);
        }
        else if (btnlist[6].text == playersid && btnlist[7].text == playersid && btnlist[8].text == playersid)
        {
            GameOver(playersid);
        }

        else if (btnlist[1].text == playersid && btnlist[4].text == playersid && btnlist[7].text == playersid)
        {
            GameOver(playersid);
        }
        else if (btnlist[2].text == playersid && btnlist[5].text == playersid && btnlist[8].text == playersid)
        {
            GameOver(playersid);
        }

        else if (btnlist[0].text == playersid && btnlist[4].text == playersid && btnlist[8].text == playersid)
        {
            GameOver(playersid);
        }
        else if (btnlist[2].text == playersid && btnlist[4].text == playersid && btnlist[6].text == playersid)
        {
            GameOver(playersid);
        }

        else if (btnlist[0].text == playersid && btnlist[3].text == playersid && btnlist[6].text == playersid)
        {
            GameOver(playersid);
        }
        else if (turnCount >= 9)
        {
            GameOver("draw");
        }
        else
        {
            changeturn();
        }
    }

    void setplayerColors(player newplayer, player oldplayer)
    {
        newplayer.panel.color = ActiveplayerColor.panelColor;
        newplayer.text.color = ActiveplayerColor.textColor;
        oldplayer.panel.color = InActiveplayerColor.panelColor;
        oldplayer.text.color = InActiveplayerColor.textColor;
    }

    /// <summary>
    /// Locks every cell. A draw greys both panels, while a win leaves the winner highlighted.
    /// </summary>
    void GameOver(string winningplayer)
    {
        setInteractableBoard(false);

        if (winningplayer == "draw")
        {
            SetgameoverTEXT("GAME DRAW");
            setplayerColsInactive();
        }
        else
        {
            SetgameoverTEXT(winningplayer + "_Wins!");
        }
        restartbtn.SetActive(true);
    }

    void changeturn()
    {
        // Flips the mark so the next click writes the other player's symbol.
        playersid = playersid == "X" ? "O" : "X";
        if (playersid == "X")
        {
            setplayerColors(X, O);
        }
        else
        {
            setplayerColors(O, X);
        }

        
    }
    void SetgameoverTEXT(string value)
    {
        gameover.SetActive(true);
        WINtext.text = value;
    }
 
    public void Restart()
    {
        turnCount = 0;
        gameover.SetActive(false);
        setplayerbtn(true);
        setplayerColsInactive();

       
        choosing.SetActive(true);
        // Clears the marks so the next round's endturn cannot match old ones; the cells are
        // unlocked again only when startside runs.
        for (int i = 0; i < btnlist.Length; i++)
        {
            btnlist[i].text = string.Empty;
        }
        restartbtn.SetActive(false);
    }
    void setInteractableBoard(bool toggle)
    {
        for (int i = 0; i < btnlist.Length; i++)
        {
            // Each label is under its Button, so the parent lookup finds the clickable cell.
            btnlist[i].GetComponentInParent<Button>().interactable = toggle;
           
        }
    }

    void setplayerbtn(bool toggle)
    {
        X.btn.interactable = toggle;
        O.btn.interactable = toggle;
    }

    void setplayerColsInactive()
    {
        X.panel.color = InActiveplayerColor.panelColor;
        X.text.color = InActiveplayerColor.textColor;
        O.panel.color = InActiveplayerColor.panelColor;
        O.text.color = InActiveplayerColor.textColor;
    }
}
