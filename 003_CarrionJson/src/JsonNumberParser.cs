/*
 * Checks whether a string is written as a JSON number, walking a small state machine one character
 * at a time and returning true or false. It only validates and never converts the text. JsonReader
 * calls it to vet unquoted values before parsing them as strings, chars or enums.
 */
namespace CarrionJson
{
    public static class JsonNumberParser
    {
        /// <summary>
        /// Each state names what may come next. PARSE_END is entered only on the string's final
        /// character.
        /// </summary>
        private enum NumberParserStates { MINUS_FIRST_DIGIT, FIRST_DIGIT, BEFORE_DECIMAL_DIGITS, DECIMAL_POINT_OR_EXPONENT, AFTER_DECIMAL_DIGITS, EXP_PLUS_MINUS, AFTER_EXPONENT_DIGITS, PARSE_END };

        /// <summary>
        /// Parse a number string and check if it meets JSON's number formatting requirements.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static bool Parse(string number)
        {
            // An empty string has no digit, so it is rejected before the loop.
            if (number.Length == 0) return false;

            NumberParserStates state = NumberParserStates.MINUS_FIRST_DIGIT;

            for (int i = 0; i < number.Length; i++)
            {
                // Every transition on a digit checks this flag, so the machine reaches PARSE_END
                // only when a digit is the final character. Text ending on '-', '.', 'e' or an
                // exponent sign stays in another state and fails at the return.
                bool last = i == number.Length - 1;
                char c = number[i];

                switch (state)
                {
                    case NumberParserStates.MINUS_FIRST_DIGIT:
                        // A leading '0' moves to DECIMAL_POINT_OR_EXPONENT, so "01" fails on its
                        // second character while "0" and "0.1" pass.
                        if (c == '-')
                            state = NumberParserStates.FIRST_DIGIT;
                        else if (c == '0')
                            state = last ? NumberParserStates.PARSE_END : NumberParserStates.DECIMAL_POINT_OR_EXPONENT;
                        else if (c >= '1' && c <= '9')
                            state = last ? NumberParserStates.PARSE_END : NumberParserStates.BEFORE_DECIMAL_DIGITS;
                        else
                            return false;

                        break;
                    // After a minus at least one digit is required, so "-" alone ends here and
                    // fails, as does "-x".
                    case NumberParserStates.FIRST_DIGIT:
                        if (c == '0')
                            state = last ? NumberParserStates.PARSE_END : NumberParserStates.DECIMAL_POINT_OR_EXPONENT;
                        else if (c >= '1' && c <= '9')
                            state = last ? NumberParserStates.PARSE_END : NumberParserStates.BEFORE_DECIMAL_DIGITS;
                        else
                            return false;

                        break;
                    // Integer digits repeat here. "1." moves to AFTER_DECIMAL_DIGITS and, with no
                    // character left, fails.
                    case NumberParserStates.BEFORE_DECIMAL_DIGITS:
                        if (c >= '0' && c <= '9')
                            state = last ? NumberParserStates.PARSE_END : NumberParserStates.BEFORE_DECIMAL_DIGITS;
                        else if (c == '.')
                            state = NumberParserStates.AFTER_DECIMAL_DIGITS;
                        else if (c == 'E' || c == 'e')
                            state = NumberParserStates.EXP_PLUS_MINUS;
                        else
                            return false;

                        break;
                    case NumberParserStates.DECIMAL_POINT_OR_EXPONENT:
                        if (c == '.')
                            state = NumberParserStates.AFTER_DECIMAL_DIGITS;
                        else if (c == 'E' || c == 'e')
                            state = NumberParserStates.EXP_PLUS_MINUS;
                        else
                            return false;

                        break;
                    case NumberParserStates.AFTER_DECIMAL_DIGITS:
                        if (c >= '0' && c <= '9')
                            state = last ? NumberParserStates.PARSE_END : NumberParserStates.AFTER_DECIMAL_DIGITS;
                        else if (c == 'E' || c == 'e')
                            state = NumberParserStates.EXP_PLUS_MINUS;
                        else
                            return false;

                        break;
                    // The exponent sign is optional. After a sign at least one digit must follow,
                    // so "1e+" ends in AFTER_EXPONENT_DIGITS and fails, while "1e+5" passes.
                    case NumberParserStates.EXP_PLUS_MINUS:
                        if (c == '+')
                            state = NumberParserStates.AFTER_EXPONENT_DIGITS;
                        else if (c == '-')
                            state = NumberParserStates.AFTER_EXPONENT_DIGITS;
                        else if (c >= '0' && c <= '9')
                            state = last ? NumberParserStates.PARSE_END : NumberParserStates.AFTER_EXPONENT_DIGITS;
                        else
                            return false;

                        break;
                    case NumberParserStates.AFTER_EXPONENT_DIGITS:
                        if (c >= '0' && c <= '9')
                            state = last ? NumberParserStates.PARSE_END : NumberParserStates.AFTER_EXPONENT_DIGITS;
                        else
                            return false;

                        break;
                    case NumberParserStates.PARSE_END:
                        return false;
                }
            }

            // For example, "-0.5e3" passes through FIRST_DIGIT, DECIMAL_POINT_OR_EXPONENT,
            // AFTER_DECIMAL_DIGITS (twice) and EXP_PLUS_MINUS, and its final '3' lands in
            // PARSE_END, giving true.
            return state == NumberParserStates.PARSE_END;
        }
    }
}
