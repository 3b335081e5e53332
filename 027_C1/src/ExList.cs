/*
 * Holds dictionary entries as a list of StringPair, so a string dictionary can be stored in this
 * serializable list form and copied back into a dictionary later.
 */
using System.Collections.Generic;

[SerializableType(true)]
internal class ExList : List<StringPair>
{
    public ExList()
    {
    }

    public ExList(Dictionary<string, string> dictionary)
    {
        foreach (KeyValuePair<string, string> kv in dictionary)
        {
            Add(new StringPair(kv.Key, kv.Value));
        }
    }

    public void FillDictionary(Dictionary<string, string> dictionary)
    {
        // Clearing first makes the dictionary hold exactly the list's pairs, with no entries left
        // over from before.
        dictionary.Clear();

        foreach (StringPair kv in this)
        {
            // Two pairs with equal p_a make Dictionary.Add throw ArgumentException, which leaves
            // the dictionary partly filled.
            dictionary.Add(kv.p_a, kv.Value);
        }
    }
}
