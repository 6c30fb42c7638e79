/*
 * Orders groups by name, one character at a time, using its own ranking rather than plain ordinal
 * order. Null or empty names come first, and an underscore sorts before digits and letters. Digits
 * sort before letters, and letters compare without regard to case. Digits look ahead one character
 * at name ends and underscores, so that G2 sorts before G10. The names and position in use are
 * kept in fields that the helpers share, so one instance must not run two comparisons at the same
 * time.
 */
using System;
using System.Collections.Generic;
using Model.Interfaces;
namespace Model.GroupsData;
public class StringNumberGroupComparer : IComparer<IGroup>
{
    string xName;
    string yName;
    /// <summary>
    /// The current character position, which isLastInX, isLastInY and the look-ahead in
    /// CompareDigit all read.
    /// </summary>
    int counter;
    private int xLength => xName.Length;
    private int yLength => yName.Length;
    private bool isLastInX => counter == xLength - 1;
    private bool isLastInY => counter == yLength - 1;

    public int Compare(IGroup? x, IGroup? y)
    {
        // Null or empty names sort first, and two of them tie.
        if (x.Name == null || x.Name == string.Empty)
        {
            if (y.Name != null && y.Name != string.Empty)
                return -1;
            return 0;
        }
        if (y.Name == null || y.Name == string.Empty)
        {
            if (x.Name != null && x.Name != string.Empty)
                return 1;
            return 0;
        }
        xName = x.Name;
        yName = y.Name;
        if (xName.Length == 0 || yName.Length == 0)
        {
            if (xName.Length != 0)
                return 1;
            if (yName.Length != 0)
                return -1;
            return 0;
        }
        counter = 0;
        // Walks along the shared length of both names. The first position with a non-zero rank
        // decides the order.
        while (counter < xLength && counter < yLength)
        {
            int ASCIIX = xName[counter];
            int ASCIIY = yName[counter];
            int result;
            if (ASCIIX == '_')
            {
                // An underscore in x sorts before any other character in y.
                result = (ASCIIY == '_') ? 0 : -1;
            }
            else if (CheckInBound(0x30, 0x39, ASCIIX))
            {
                result = CompareDigit(ASCIIX, ASCIIY);
            }
            else if (CheckInBound(0x41, 0x5a, ASCIIX))
            {
                result = CompareUpperLetter(ASCIIX, ASCIIY);
            }
            else if (CheckInBound(0x61, 0x7a, ASCIIX))
            {
                result = CompareLowerLetter(ASCIIX, ASCIIY);
            }
            else
            {
                // Characters that are not digits, Latin letters or underscores fall back to
                // ordinal order.
                result = ASCIIX.CompareTo(ASCIIY);
            }
            counter++;
            if (result != 0) return result;
        }
        // When one name is a prefix of the other, the shorter one comes first, so "ab" sorts
        // before "abc".
        int difference = xName.Length - yName.Length;
        return difference != 0 ? Math.Sign(difference) : 0;
    }

    private bool CheckInBound(int left, int right, int x) => x >= left && x <= right;

    // 65 - 90
    private int CompareUpperLetter(int ASCIIx, int ASCIIy)
    {
        if (CheckInBound(0x30, 0x39, ASCIIy)) return 1;
        if (CheckInBound(0x41, 0x5a, ASCIIy)) return ASCIIx.CompareTo(ASCIIy);
        if (CheckInBound(0x61, 0x7a, ASCIIy))
        {
            // Adding 32 lines up the lowercase code with its uppercase letter, so the letters
            // compare without case. For example, 'B' (66) against 'a' (97) gives 66 - 97 + 32 = 1,
            // so B sorts after a.
            var result = ASCIIx - ASCIIy + 32;
            if (result == 0)
            {
                // The same letter in a different case ties, unless this uppercase letter ends x's
                // name. In that case x sorts first.
                if (isLastInX)
                    return -1;
                return 0;
            }
            return Math.Sign(result);
        }
        return ASCIIy == '_' ? 1 : 0;
    }

    // 97 - 122
    private int CompareLowerLetter(int ASCIIx, int ASCIIy)
    {
        if (CheckInBound(0x30, 0x39, ASCIIy)) return 1;
        if (CheckInBound(0x41, 0x5a, ASCIIy))
        {
            var result = ASCIIx - ASCIIy - 32;
            if (result == 0)
            {
                // The same letter in a different case ties, unless the uppercase one ends y's
                // name. In that case y sorts first.
                if (isLastInY)
                    return 1;
                return 0;
            }
            return Math.Sign(result);
        }
        if (CheckInBound(0x61, 0x7a, ASCIIy)) return ASCIIx.CompareTo(ASCIIy);
        return ASCIIy == '_' ? 1 : 0;
    }

    // 48 - 57
    private int CompareDigit(int ASCIIx, int ASCIIy)
    {
        if (CheckInBound(0x30, 0x39, ASCIIy))
        {
            var result = ASCIIx.CompareTo(ASCIIy);
            // At the end of x, the digit values decide if y also ends or its digits stop here. If
            // y's digits go on, x sorts first, so "2" comes before "10".
            if (isLastInX)
            {
                if (isLastInY)
                    return result;
                else if (!char.IsDigit(yName[counter + 1]))
                    return result;
                else
                    return -1;
            }
            // If y ends while x goes on, x sorts after y. For example, "G10" against "G2" stops at
            // 1 against 2 and returns 1.
            if (isLastInY)
                return 1;
            // Перекрестный анализ знаков подчеркивания
            if (xName[counter + 1] == '_')
            {
                if (yName[counter + 1] != '_')
                    return -1;
                return result;
            }
            if (yName[counter + 1] == '_')
                return (xName[counter + 1] == '_') ? 0 : 1;
            return result;
        }
        // Digits sort before letters and after every other character.
        if (CheckInBound(0x41, 0x5a, ASCIIy) || CheckInBound(0x61, 0x7a, ASCIIy)) return -1;
        return 1;
    }
}
