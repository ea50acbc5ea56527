/*
 * One gene letter with a dominance flag; it prints upper case when dominant and lower case
 * otherwise, so 'a' with true prints "A".
 */
using System;

namespace Assets.CodeBase.Logic.PennetTable
{
    [Serializable]
    public struct AlleleData
    {
        public char Letter;
        public bool IsDominant;

        public AlleleData(char letter, bool dominant)
        {
            Letter = letter;
            IsDominant = dominant;
        }

        public override string ToString()
        {
            return IsDominant ? Letter.ToString().ToUpper() : Letter.ToString().ToLower();
        }
    }
}
