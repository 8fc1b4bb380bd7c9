using UnityEngine;

public class CustomFunctions : MonoBehaviour
{
    /// <summary>
    /// Pads to totalLength and never truncates. Center puts diff/2 spaces on the left and the rest
    /// on the right, so "ab" to 7 gets 2 + 3.
    /// </summary>
    public static string AddPadding(string val, int totalLength, PadAlignment alignment){
        string paddedResult = val;
        int stringDiff = totalLength - val.Length;

        if (val.Length < totalLength){
            switch (alignment){
                case PadAlignment.Left:
                    for (int i = 0; i < stringDiff; i++){
                        paddedResult += " ";
                    }
                    break;
                case PadAlignment.Right:
                    for (int i = 0; i < stringDiff; i++){
                        paddedResult = paddedResult.Insert(0, " ");
                    }
                    break;
                case PadAlignment.Center:
                    for (int i = 0; i < stringDiff / 2; i++){
                        paddedResult = paddedResult.Insert(0, " ");
                    }
                    for (int i = 0; i < stringDiff - stringDiff / 2; i++){
                        paddedResult += " ";
                    }
                    break;
            }
        }

        // Logs whenever the result is not 10 characters long, whatever totalLength was.
        if (paddedResult.Length != 10){
            Debug.Log(paddedResult);
            Debug.Log(stringDiff);
        }

        return paddedResult;
    }

    /// <summary>
    /// Left-aligns by appending spaces: "Name" to 10 becomes "Name" plus 6 spaces, and a string
    /// already totalLength or more long is returned as is.
    /// </summary>
    public static string AddPadding(string val, int totalLength){
        string paddedResult = val;
        int stringDiff = totalLength - val.Length;

        if (val.Length < totalLength){
            for (int i = 0; i < stringDiff; i++){
                paddedResult += " ";
            }
        }

        return paddedResult;
    }
}
