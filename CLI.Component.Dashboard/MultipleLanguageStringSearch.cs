using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// MaxLanuageType counts the real entries and is not a language group.
    /// </summary>
    enum TypeOfLanguage : int { Europe1 = 0 ,  Europe2 , Asia , MaxLanuageType };
    enum OneWordMatchRule : int { StartWithMatch = 0, AnyMatch, EqualMatch };
    enum MultipleWordsMatchRule : int { AllMatch = 0, OneOfMatch };

    struct CompareRule
    {
        internal int MinimumLengthOfKeyword;
        internal OneWordMatchRule OneWordMatchStyle;
        internal MultipleWordsMatchRule MultipleWordsMatchStyle;
    }

    class MultipleLanguageStringSearch
    {
        /// <summary>
        /// The key is a string of language codes, each ending in ';'; the value is that group's
        /// CompareRule.
        /// </summary>
        private Hashtable SearchRules_;
        private char[] DelimitersForSourceString_;
        private char[] DelimitersForInputString_;
        private CompareRule CompareRule_;
        private string[] InputWords_;
        // 1. SourceString is the string in the title of pages or tabs
        // 2. InputString is the string in the user's search box
        // 3. Delimiter is the separator to split words from string

        // SearchRules is a hashtable for rules for different languages
        // ex: English: saparate words by ' ' and no delimiter for InputString and match full ex. "words"
        //     Germany: saparate words by ',' and allow delimiter for InputString and match from beginning to end ex. "words' '

        bool IsLanguageSupported_;

        // languages that use our rules
        private static readonly string LANGUAGE_EUROPE_1 = "en-us;cs;nl;fr;pt-BR;ru;da;fi;sv;hu;";
        private static readonly string LANGUAGE_EUROPE_2 = "de;el;it;pl;es;tr;no;";
        private static readonly string LANGUAGE_ASIA = "zh-CHS;zh-CHT;ja;th;ko;";

        /// <summary>
        /// Only the one group that matches languageCode is added to the table, and the rule is then
        /// looked up again in that table.
        /// </summary>
        internal MultipleLanguageStringSearch(string languageCode)
        {
            SearchRules_ = new Hashtable();
            // in general string value is less than 32, so do not create bitarray
            DelimitersForSourceString_ = new char[] { ';', ',', ' ', '\n' };
            DelimitersForInputString_ = new char[] { ';', ',', ' ', '"', '\n' };
            GenerateSearchRuleTable(languageCode);
            IsLanguageSupported_ = GetComapreRule(languageCode);
        }

        /// <summary>
        /// This test does not require a ';' after the code, so any substring of a group string
        /// selects it, for example "e" selects Europe1; any code that matches no group falls back
        /// to Europe1.
        /// </summary>
        private void GenerateSearchRuleTable(string languageCode)
        {
            // Get the type of Language
            TypeOfLanguage LanguageType = TypeOfLanguage.Europe1; 
            // Europe - type 1
            if (LANGUAGE_EUROPE_1.ToLower().Contains(languageCode.ToLower()))
                LanguageType = TypeOfLanguage.Europe1;
            // Europe - type 2
            else if (LANGUAGE_EUROPE_2.ToLower().Contains(languageCode.ToLower()))
                LanguageType = TypeOfLanguage.Europe2;
            // Asia
            else if (LANGUAGE_ASIA.ToLower().Contains(languageCode.ToLower()))
                LanguageType = TypeOfLanguage.Asia;
            // default
            else
                LanguageType = TypeOfLanguage.Europe1;

            GenerateOneLanugaeTypeSeacrhRule(LanguageType);
        }

        private void GenerateOneLanugaeTypeSeacrhRule(TypeOfLanguage languageType)
        {
            switch (languageType)
            {
                case TypeOfLanguage.Europe1: // English(US), 'de' has a different rule, but Germany has only few kewords for search
                    // Europe1 words match by prefix once the typed word has at least 3 characters,
                    // and any one matching word is enough.
                    GenerateOneTypeSearchRule(LANGUAGE_EUROPE_1, 3, OneWordMatchRule.StartWithMatch, MultipleWordsMatchRule.OneOfMatch);
                    break;
                case TypeOfLanguage.Europe2: // some of the European language
                    // Europe2 words match anywhere in a source word once they have 5 characters.
                    GenerateOneTypeSearchRule(LANGUAGE_EUROPE_2, 5, OneWordMatchRule.AnyMatch, MultipleWordsMatchRule.OneOfMatch);
                    break;
                case TypeOfLanguage.Asia: // Chinese, Japonese, Thai, Korean
                    // Asian-language words match by prefix from a single character.
                    GenerateOneTypeSearchRule(LANGUAGE_ASIA, 1, OneWordMatchRule.StartWithMatch, MultipleWordsMatchRule.OneOfMatch);
                    break;
                default:
                    GenerateOneTypeSearchRule(LANGUAGE_EUROPE_1, 3, OneWordMatchRule.StartWithMatch, MultipleWordsMatchRule.OneOfMatch);
                    break;
            }
        }

        private void GenerateOneTypeSearchRule(string languageCodeCollection, int minimumLength, OneWordMatchRule oneWordMatchRule, MultipleWordsMatchRule multipleWordsMatchRule)
        {
            CompareRule compareRule;
            compareRule.OneWordMatchStyle = oneWordMatchRule;
            compareRule.MinimumLengthOfKeyword = minimumLength;
            compareRule.MultipleWordsMatchStyle = multipleWordsMatchRule;
                
            // Add the rule to the Table ex. ("zh-CHS;zh-CHT;ja;th;ko;", compareRule)
            SearchRules_.Add(languageCodeCollection, compareRule);
        }

        // Get the CompareRule via Language Code
        private bool GetComapreRule(string languageCode)
        {
            bool success = false;

            foreach (string languageCollection in SearchRules_.Keys)
            {
                // if the languageCode is exist in the collection
                if (languageCollection.ToLower().IndexOf(languageCode.ToLower() + ";") >= 0)
                {
                    CompareRule_ = (CompareRule)SearchRules_[languageCollection];
                    success = true;
                    break;
                }
            }

            // the table holds only the group chosen for this code, which already includes the default
            if (!success && SearchRules_.Count > 0)
            {
                CompareRule_ = (CompareRule)SearchRules_.Values.Cast<object>().First();
                success = true;
            }

            if (!success)
                LogMessages.LogError(languageCode + " is not valid");

            return success;
        }

        // should call when inputString is changed, it will set the words from the inputString
        internal bool SetInputString(string inputString)
        {
            bool success = false;

            if (IsLanguageSupported_)
            {
                success = GetWordsFromString(inputString, out InputWords_, DelimitersForInputString_);
                if (!success)
                    LogMessages.LogError(inputString + " is not valid");
            }
            return success;
        }
        
        // compare strings if match return true
        internal bool Search(string sourceString)
        {
            bool isMatch = false;
            try
            {
                string[] sourceWords;

                if (GetWordsFromString(sourceString, out sourceWords, DelimitersForSourceString_))
                {
                    for (int index = 0; index < InputWords_.Length; index++)
                    {
                        string inputString = InputWords_[index];

                        // input one word is empty 
                        if (inputString == string.Empty)                            
                            continue;


                        // An exact, case-insensitive match counts at any length; the looser
                        // per-language rule applies only once the word reaches the minimum length.
                        bool isEqual = sourceWords.Contains(inputString, new MyStringComparer(OneWordMatchRule.EqualMatch));
                        if (!isEqual)
                        {
                            if (inputString.Length >= CompareRule_.MinimumLengthOfKeyword)
                                isEqual = sourceWords.Contains(inputString, new MyStringComparer(CompareRule_.OneWordMatchStyle));
                        }

                        // determine if this inputString equals to sourceString based on the rule
                        if (CompareRule_.MultipleWordsMatchStyle == MultipleWordsMatchRule.OneOfMatch)
                        {
                            // one word is match means the whole word is match, break out of this for loop
                            if (isEqual)
                            {
                                isMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            // all of words should be match
                            if (isEqual)
                            {
                                // With AllMatch, one word that fails decides the result; an input
                                // made only of empty words gives false.
                                isMatch = true;
                            }
                            else
                            {
                                isMatch = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // keep the original value as False
                    LogMessages.LogError(sourceString + " is not valid");
                }
            }
            catch (Exception ex)
            {
                // keep the original value as False
                isMatch = false;
                LogMessages.LogError(" Search exception: " + ex.Message);
            }

            return isMatch;
        }

        // Split words from string
        private bool GetWordsFromString(string sourceString, out string[] keywords, Char[] delimiters)
        {
            bool success = false;

            // String.Split always returns at least one element, so this check only fails if Split
            // throws.
            keywords = sourceString.Split(delimiters);
            if (keywords.Length >= 1)
                success = true;
            
            return success;
        }

        // MyStringComparer class
        public class MyStringComparer : IEqualityComparer<string>
        {
            OneWordMatchRule matchRule_;

            // Constructor
            public MyStringComparer(OneWordMatchRule matchRuleInput)
            {
                matchRule_ = matchRuleInput;
            }

            /// <summary>
            /// x is the source word and y is the typed word. A word that is blank after trimming
            /// never matches.
            /// </summary>
            public bool Equals(string x, string y)
            {
                bool isMatch = false;

                if (x.Trim() != string.Empty && y.Trim() != string.Empty)
                {
                    switch (matchRule_)
                    {
                        case OneWordMatchRule.StartWithMatch:
                            isMatch = x.ToLower().IndexOf(y.ToLower()) == 0 ? true : false;
                            break;
                        case OneWordMatchRule.AnyMatch:
                            isMatch = x.ToLower().IndexOf(y.ToLower()) >= 0 ? true : false;
                            break;
                        case OneWordMatchRule.EqualMatch:
                            isMatch = x.ToLower().Equals(y.ToLower(), StringComparison.CurrentCulture);
                            break;
                    }
                }

                return isMatch;
            }

            /// <summary>
            /// Contains with a comparer on an array calls Equals directly, so this hash does not
            /// affect the result; it is not consistent with prefix or substring equality.
            /// </summary>
            public int GetHashCode(string obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
