/*
 * Drives the game only through Scene.Load, Click and Screen, as the console does, then checks the
 * controller's fields, texts and colors. Board rebuilds scene 1 and fails on any refused click,
 * while Cell reads a mark by its 1-based number. Every test loads its own scene first, so no test
 * relies on what an earlier one left.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the game through the example's scenes and clicks; they share static state, so all tests
/// stay in this one class.
/// </summary>
public class GameTests
{
    static controller Board(params string[] clicks)
    {
        Scene.Load(1);
        foreach (var name in clicks)
        {
            // The click's name is the failure message, so a broken sequence shows which click was
            // refused.
            Assert.True(Scene.Click(name), name);
        }
        return Scene.board;
    }

    static string Cell(int number)
    {
        return Scene.board.btnlist[number - 1].text;
    }

    [Fact]
    public void PlayLoadsTheBoard()
    {
        Scene.Load(0);
        // Click sees the level change to 1 and builds the board, so Screen already shows the side
        // prompt.
        Assert.True(Scene.Click("play"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("pick a side", Scene.Screen());
    }

    [Fact]
    public void ExitQuits()
    {
        Scene.Load(0);
        Scene.Click("exit");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void AdShowsVideoOnlyWhenReady()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Scene.Load(0);
        Scene.Click("ad");
        Assert.Contains("video", output.ToString());
        // The buffer is emptied so the next check sees only what the second click writes.
        output.GetStringBuilder().Clear();
        Advertisement.isReady = false;
        Scene.Click("ad");
        // isReady is restored before the assertion, so a failure cannot leave the service unready
        // for later tests.
        Advertisement.isReady = true;
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void PickingASideOpensTheBoard()
    {
        var board = Board("O");
        // The mark Text is a child of the cell, so the Button is found on its parent.
        Assert.True(board.btnlist[0].GetComponentInParent<Button>().interactable);
        Assert.False(board.X.btn.interactable || board.O.btn.interactable);
        Assert.False(board.choosing.activeSelf);
        Assert.Equal(board.ActiveplayerColor.panelColor, board.O.panel.color);
        Assert.Equal(board.ActiveplayerColor.textColor, board.O.text.color);
        Assert.Equal(board.InActiveplayerColor.panelColor, board.X.panel.color);
    }

    [Fact]
    public void MarkLocksTheCellAndPassesTheTurn()
    {
        // With no side picked yet, the cells are locked and a click on cell 1 is refused.
        Assert.False(Board().btnlist[0].GetComponentInParent<Button>().interactable);
        Assert.False(Scene.Click("1"));
        var board = Board("X", "1");
        Assert.Equal("X", Cell(1));
        Assert.False(Scene.Click("1"));
        Assert.Equal("O", board.Getplayersid());
        Assert.Equal(board.ActiveplayerColor.panelColor, board.O.panel.color);
    }

    [Theory]
    [InlineData(1, 2, 3)]
    [InlineData(4, 5, 6)]
    [InlineData(7, 8, 9)]
    [InlineData(1, 4, 7)]
    [InlineData(2, 5, 8)]
    [InlineData(3, 6, 9)]
    [InlineData(1, 5, 9)]
    [InlineData(3, 5, 7)]
    public void EachLineWins(int a, int b, int c)
    {
        // others holds the six remaining cells in ascending order. For the line (1, 5, 9), X takes
        // 1, 5 and 9 while O takes 2 and 3, and cell 4 must then be refused.
        var others = Array.FindAll(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, n => n != a && n != b && n != c);
        var board = Board("X", $"{a}", $"{others[0]}", $"{b}", $"{others[1]}", $"{c}");
        Assert.Equal("X_Wins!", board.WINtext.text);
        Assert.True(board.gameover.activeSelf && board.restartbtn.activeSelf);
        Assert.False(Scene.Click($"{others[2]}"));
    }

    [Fact]
    public void FullBoardWithNoLineIsADraw()
    {
        // X holds 1, 3, 4, 8, 9 and O holds 2, 5, 6, 7, so no line is complete and neither side
        // keeps the active color.
        var board = Board("X", "1", "2", "3", "5", "4", "6", "8", "7", "9");
        Assert.Equal("GAME DRAW", board.WINtext.text);
        Assert.Equal(board.InActiveplayerColor.panelColor, board.X.panel.color);
        Assert.Equal(board.InActiveplayerColor.panelColor, board.O.panel.color);
    }

    [Fact]
    public void NinthMarkThatCompletesALineWins()
    {
        // O opens, and its ninth-move 7 completes 1, 4, 7, so a full board must report the win and
        // not a draw.
        Assert.Equal("O_Wins!", Board("O", "1", "2", "3", "5", "4", "6", "8", "9", "7").WINtext.text);
    }

    [Fact]
    public void RestartClearsTheBoardForANewGame()
    {
        // X wins the top row against O's 4 and 5, and restart must reset the cells, colors and
        // panels so that O can open a new game on cell 5.
        var board = Board("X", "1", "4", "2", "5", "3", "restart");
        Assert.Equal("", Cell(1));
        Assert.False(board.gameover.activeSelf || board.restartbtn.activeSelf);
        Assert.True(board.choosing.activeSelf);
        Assert.Equal(board.InActiveplayerColor.panelColor, board.X.panel.color);
        Assert.Equal(board.InActiveplayerColor.panelColor, board.O.panel.color);
        Assert.True(Scene.Click("O") && Scene.Click("5"));
        Assert.Equal("O", Cell(5));
    }
}
