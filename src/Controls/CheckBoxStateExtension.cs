/*
 * Reads and rewrites CheckBoxState values by treating each value minus one as a pair. The quotient
 * by 4 picks unchecked, checked or mixed, and the remainder picks normal, hot, pressed or
 * disabled. The Is methods test those ranges and remainders. The Set methods change one part and
 * keep the other through SetModulo or SetQuotient, which convert with ToZeroBased and back with
 * Restore.
 */
using System.Windows.Forms.VisualStyles;

namespace PelroNia.WinClient.Controls
{
    public static class CheckBoxStateExtension
    {
        public static bool IsExactUnchecked(this CheckBoxState state)
        {
            // True only for UncheckedNormal through UncheckedDisabled, the raw values 1 to 4.
            return (int)state > 0 && state < CheckBoxState.CheckedNormal;
        }

        public static bool IsExactChecked(this CheckBoxState state)
        {
            return state > CheckBoxState.UncheckedDisabled && state < CheckBoxState.MixedNormal;
        }

        public static bool IsExactMixed(this CheckBoxState state)
        {
            return state > CheckBoxState.CheckedDisabled && state <= CheckBoxState.MixedDisabled;
        }

        public static bool IsDisabled(this CheckBoxState state)
        {
            // Uses the raw value, not the zero-based one: 4, 8 and 12 are the disabled states,
            // because each group of four ends with Disabled.
            return (int)state % 4 == 0;
        }

        public static bool IsNormal(this CheckBoxState state)
        {
            return (int)state % 4 == 1;
        }

        public static bool IsHot(this CheckBoxState state)
        {
            return (int)state % 4 == 2;
        }

        public static bool IsPressed(this CheckBoxState state)
        {
            return (int)state % 4 == 3;
        }

        public static CheckBoxState SetDisabled(this CheckBoxState state, bool value)
        {
            return SetModulo(state, value, 3, 0);
        }

        public static CheckBoxState SetNormal(this CheckBoxState state, bool value)
        {
            return SetModulo(state, value, 0, 0);
        }

        public static CheckBoxState SetHot(this CheckBoxState state, bool value)
        {
            return SetModulo(state, value, 1, 0);
        }

        public static CheckBoxState SetPressed(this CheckBoxState state, bool value)
        {
            return SetModulo(state, value, 2, 0);
        }

        public static CheckBoxState SetUnchecked(this CheckBoxState state, bool value)
        {
            // SetUnchecked(false) moves to checked (quotient 1), while SetChecked(false) and
            // SetMixed(false) move to unchecked (quotient 0); the hot, pressed or disabled part is
            // kept.
            return SetQuotient(state, value, 0, 1);
        }

        public static CheckBoxState SetChecked(this CheckBoxState state, bool value)
        {
            return SetQuotient(state, value, 1, 0);
        }

        public static CheckBoxState SetMixed(this CheckBoxState state, bool value)
        {
            return SetQuotient(state, value, 2, 0);
        }

        /// <summary>
        /// Returns the state unchanged when it already agrees with value, that is, when the
        /// remainder equals trueModulo for true or differs from it for false. Otherwise it rebuilds
        /// the state with the same quotient. For example, SetHot(false) on CheckedHot (6) gives
        /// zero-based 5, quotient 1, remainder 1, so it returns Restore(1, 0), which is
        /// CheckedNormal (5).
        /// </summary>
        public static CheckBoxState SetModulo(this CheckBoxState state, bool value, int trueModulo,
            int falseModulo)
        {
            int zeroBased = ToZeroBased(state);
            int quotient = zeroBased / 4;
            int mod = zeroBased % 4;

            if ((mod == trueModulo && value) || (mod != trueModulo && !value))
            {
                return state;
            }

            return Restore(quotient, value ? trueModulo : falseModulo);
        }

        /// <summary>
        /// Applies the same rule as SetModulo to the quotient and keeps the remainder. For example,
        /// SetChecked(true) on UncheckedPressed (3) gives zero-based 2, quotient 0, remainder 2,
        /// and Restore(1, 2) yields CheckedPressed (7).
        /// </summary>
        public static CheckBoxState SetQuotient(this CheckBoxState state, bool value, int trueQuotient,
            int falseQuotient)
        {
            int zeroBased = ToZeroBased(state);
            int quotient = zeroBased / 4;
            int mod = zeroBased % 4;

            if ((quotient == trueQuotient && value) || (quotient != trueQuotient && !value))
            {
                return state;
            }

            return Restore(value ? trueQuotient : falseQuotient, mod);
        }

        /// <summary>
        /// Shifts the enum down by one so the twelve states fall in 0 to 11 and split evenly into
        /// groups of four.
        /// </summary>
        private static int ToZeroBased(CheckBoxState value)
        {
            return ((int)value) - 1;
        }

        private static CheckBoxState Restore(int quotient, int mod)
        {
            // Inverse of ToZeroBased: quotient 1, modulo 1 gives 4 + 1 + 1 = 6, CheckedHot.
            return (CheckBoxState)(4 * (quotient) + mod + 1);
        }
    }
}
