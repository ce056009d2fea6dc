using System;
using System.Collections.Generic;

using Darklands.UI.Controls;
using SdlDotNet.Graphics;
using System.Drawing;
using System.Linq;

/// <summary>
/// Vertical stack of Text items placed from a top-left corner, one below the other.
/// </summary>
public class TextCollection : List<Text>
{
    #region Private Instance Fields

    private Point topLeft, nextTopLeft;

    #endregion
    
    #region Constructors

    public TextCollection(Point topLeft)
    {
        this.Spacing = 3;
        this.topLeft = topLeft;
        this.nextTopLeft = topLeft;
    }

    public TextCollection(int x, int y)
        : this(new Point(x, y))
    {
    }

    #endregion

    #region Indexer

    public Text this[string name]
    {
        // SingleOrDefault throws if two items share the name.
        get { return this.SingleOrDefault(b => b.Name == name); }
    }

    #endregion

    #region Public Instance Properties

    public int Spacing { get; set; }

    #endregion

    #region Public Instance Methods

    #region Draw method

    /// <summary>
    /// Draws this button collection onto the selected surface.
    /// </summary>
    /// <param name="surface">Surface onto which to draw this TextCollection.</param>
    public void Draw(Surface surface)
    {
        foreach (Text text in this)
        {
            text.Draw(surface);
        }
    }

    #endregion

    #region Add method

    public void Add(String textString)
    {
        Text text = new Text(textString);
        Rectangle boundary = text.Boundaries;
        Size size = boundary.Size;

        text.Location = nextTopLeft;
        // The new Text is measured first, so its own height sets the step to the next slot.
        // Example: Y 10, height 14, spacing 3, first add gives 10 + 17 = 27.
        nextTopLeft = new Point(this.topLeft.X, this.topLeft.Y + ((size.Height + this.Spacing) * (this.Count + 1)));

        base.Add(text);
    }

    /// <summary>
    /// Adds a Text below the previously added one.
    /// </summary>
    /// <param name="text">Text to be added.</param>
    public new void Add(Text text)
    {
        Rectangle boundary = text.Boundaries;
        Size size = boundary.Size;

        text.Location = nextTopLeft;
        nextTopLeft = new Point(this.topLeft.X, this.topLeft.Y + ((size.Height + this.Spacing) * (this.Count + 1)));

        base.Add(text);
    }

    #endregion

    #region AddRange method

    /// <summary>
    /// Adds each Text in textItems to this TextCollection.
    /// </summary>
    /// <param name="textItems">Collection of TextCollection to be merged.</param>
    public new void AddRange(IEnumerable<Text> textItems)
    {
        foreach (Text text in textItems)
        {
            this.Add(text);
        }
    }

    #endregion

    #region Clear method

    /// <summary>
    /// Removes all of the elements of this buttons collection.
    /// </summary>
    public new void Clear()
    {
        // Resetting the next slot makes the next Add start again at the top-left corner.
        this.nextTopLeft = this.topLeft;
        base.Clear();
    }

    #endregion

    #endregion
}
