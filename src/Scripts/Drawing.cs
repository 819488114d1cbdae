/*
 * Draws lines in Unity's immediate-mode GUI by stamping a shared 1x1 texture as width-by-width
 * squares at each integer step, tinted through GUI.color. Every DrawLine and LineZ overload fills
 * in defaults (GUI.contentColor, width 1) and truncates float coordinates to int before reaching
 * one of the two integer workers. DrawLine walks a straight line with integer error arithmetic;
 * LineZ draws a stepped three-segment path. Both save GUI.color, set the requested color and
 * restore it at the end, and both rely on GUI.DrawTexture, which Unity only allows inside OnGUI.
 */
using System;
using UnityEngine;

public class Drawing
{
    /// <summary>
    /// Shared by both workers and created lazily by whichever runs first; only LineZ fills its
    /// pixel with white, and only when it is the one that creates it.
    /// </summary>
    public static Texture2D lineTex;
    // Main Line Drawings
    public static void DrawLine(Rect rect) { Drawing.DrawLine(rect, GUI.contentColor, 1f); }
    public static void DrawLine(Rect rect, Color color) { Drawing.DrawLine(rect, color, 1f); }
    public static void DrawLine(Rect rect, float width) { Drawing.DrawLine(rect, GUI.contentColor, width); }
    /// <summary>
    /// Treats the rect as a diagonal, from its top-left corner (x, y) to (x + width, y + height).
    /// </summary>
    public static void DrawLine(Rect rect, Color color, float width) { Drawing.DrawLine(new Vector2(rect.x, rect.y), new Vector2(rect.x + rect.width, rect.y + rect.height), color, width); }

    public static void DrawLine(Vector2 pointA, Vector2 pointB) { Drawing.DrawLine(pointA, pointB, GUI.contentColor, 1f); }
    public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color) { Drawing.DrawLine(pointA, pointB, color, 1f); }
    public static void DrawLine(Vector2 pointA, Vector2 pointB, float width) { Drawing.DrawLine(pointA, pointB, GUI.contentColor, width); }
    /// <summary>
    /// The casts truncate toward zero, so (2.9, -0.5) becomes (2, 0).
    /// </summary>
    public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width) { Drawing.DrawLine((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, color, width); }

    public static void DrawLine(int x1, int y1, int x2, int y2, Color color, float width)
    {
        // Save the current GUI Color
        var savedColor = GUI.color;
        // GUI.DrawTexture multiplies the texture by GUI.color, which is how the tint reaches each
        // square; the old value is restored at the end so later GUI calls keep their own color.
        GUI.color = color;
        // Generate a single pixel texture if it doesn't exist
        if (!lineTex)
        {
            lineTex = new Texture2D(1, 1);
        }
        // Computing the absolute difference for both X and Y coordinates.
        int x = x2 - x1;
        int y = y2 - y1;

        if (x < 0)
            x = -x;

        if (y < 0)
            y = -y;

        // incX and incY carry the direction while x and y hold only magnitudes, so one loop shape
        // covers lines going in any direction.
        int incX = 1;
        if (x2 < x1)
            incX = -1;

        int incY = 1;
        if (y2 < y1)
            incY = -1;

        int xPoints;
        int xUpdate;
        int xLast;
        int yPoints;
        int yLast;
        int yUpdate;

        int pointX = x1;
        int pointY = y1;

        // The longer axis drives the loop, one step per pixel, so the line has no gaps; a tie (x
        // == y, including a zero-length line) goes to the y branch.
        if (x > y)
        {
            // For (0,0) to (5,2): xPoints starts at -1, xUpdate is -6 and xLast is 4, and squares
            // land at (0,0), (1,0), (2,1), (3,1), (4,2), (5,2), so x + 1 squares in all, ending
            // exactly on the end point.
            GUI.DrawTexture(new Rect(pointX, pointY, width, width), lineTex);
            // Computing the first decision variable 
            xPoints = 2 * y - x;

            // Constants in the algorithm
            xUpdate = 2 * (y - x);
            xLast = 2 * y;

            // Starting form (x0, y0), computing

            for (int i = 0; i < x; i++)
            {
                // A non-negative decision value means the ideal line has drifted at least half a
                // pixel from the current row, so the minor axis steps and the error is pulled back
                // by xUpdate.
                if (xPoints >= 0)
                {
                    // Next pixel is (xi + 1, yi + 1) 
                    pointY += incY;
                    xPoints += xUpdate;
                }
                else // Next pixel is (xi + 1, yi) 
                {
                    xPoints += xLast;
                }

                pointX += incX;

                GUI.DrawTexture(new Rect(pointX, pointY, width, width), lineTex);
            }
        }
        else
        {
            // Mirror of the branch above with the axes swapped: y steps every iteration and x only
            // when yPoints is non-negative. A zero-length line draws just this one square.
            GUI.DrawTexture(new Rect(pointX, pointY, width, width), lineTex);
            // Computing the first decision variable 
            yPoints = 2 * x - y;

            // Constants in the algorithm
            yUpdate = 2 * (x - y);
            yLast = 2 * x;

            // Starting form (x0, y0), computing

            for (int i = 0; i < y; i++)
            {
                if (yPoints >= 0)
                {
                    pointX += incX;
                    yPoints += yUpdate;
                }
                else
                {
                    yPoints += yLast;
                }

                pointY += incY;
                GUI.DrawTexture(new Rect(pointX, pointY, width, width), lineTex);
            }
        }

        GUI.color = savedColor;
    }

    public static void LineZ(Vector2 pointA, Vector2 pointB) { Drawing.LineZ(pointA, pointB, GUI.contentColor, 1f); }
    public static void LineZ(Vector2 pointA, Vector2 pointB, Color color, float width) { Drawing.LineZ((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, color, width); }
    public static void LineZ(Vector2 pointA, Vector2 pointB, float width) { Drawing.LineZ((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, GUI.contentColor, width); }

    //For now, only works orthographically.. ehhh
    public static void LineZ(int x0, int y0, int x1, int y1, Color color, float width)
    {
        // Only the absolute spans are kept here; direction lives in x0Sign and y0Sign.
        int WIDTH = Math.Abs(x0 - x1);
        int HEIGHT = Math.Abs(y0 - y1);

        // Save the current GUI Color
        var savedColor = GUI.color;
        GUI.color = color;

        int x0Sign = 1;
        int y0Sign = 1;

        if (x0 > x1)
        {
            x0Sign = -1;
        }

        if (y0 > y1)
        {
            y0Sign = -1;
        }

        if (!lineTex)
        {
            lineTex = new Texture2D(1, 1);
            lineTex.SetPixel(0, 0, Color.white); // Set the color of our texture
            lineTex.Apply();
        }

        // The path is half the horizontal span, then the full vertical span, then the other half.
        // For (0,0) to (4,2) squares go at (0,0), (1,0), (2,0), (2,1), (2,2), (3,2); the end point
        // itself gets no square, and with an odd span such as 5 the integer division leaves one
        // more column out.
        for (int x = 0; x < WIDTH / 2; ++x)
        {
            GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
            x0 += x0Sign;
        }

        // Starts at the column where the first run stopped, so the vertical segment joins it
        // without a gap.
        for (int y = 0; y < HEIGHT; ++y)
        {
            GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
            y0 += y0Sign;
        }

        for (int x = 0; x < WIDTH / 2; ++x)
        {
            GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
            x0 += x0Sign;
        }

        GUI.color = savedColor;
    }
}
