/*
 * Anagram returns a Fisher–Yates shuffle of the string's characters, shuffling again until the
 * result differs from the input.
 */
using System;

public static class StringExtension{

    public static string Anagram(this string str){
        string AnagramString = Shuffle(str);
        while(AnagramString == str){
            AnagramString = Shuffle(str);
        }
        return AnagramString;
    }

    private static string Shuffle(string str){
        char[] array = str.ToCharArray();
        Random rng = new Random();
        int n = array.Length;
        while(n > 1){
            n--;
            // k runs from 0 to n inclusive, so a character can stay in place.
            int k = rng.Next(n + 1);
            char temp = array[k];
            array[k] = array[n];
            array[n] = temp;
        }
        return new string(array);
    }
}
