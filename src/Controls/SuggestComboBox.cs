/*
 * Shows a list of matching items under a combo box while the user types, and selects the matching
 * item when the user picks one. Each text update rebuilds the list from the items using the
 * filter, text and order rules. The list is placed on the form itself, so it can overlap sibling
 * controls. Its rows are linked to combo items through a saved index map. The Down, Enter and
 * Escape keys and the Leave handling let focus pass between the box and the list without closing
 * the list too early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PelroNia.WinClient.Controls
{
    /// <summary>
    /// A combo box that, while the user types, lists under itself the items whose text matches;
    /// choosing one (click or Enter) selects that item.
    /// </summary>
    public class SuggestComboBox : ComboBox
    {
        private readonly string _detailMember;
        /// <summary>
        /// IntegralHeight off keeps the height exactly SuggestBoxHeight, and TabStop off keeps the
        /// list out of the tab order.
        /// </summary>
        private readonly ListBox _suggestList = new ListBox { Visible = false, IntegralHeight = false, TabStop = false };
        /// <summary>
        /// Maps each row of the suggestion list to its combo item index, because filtering and
        /// sorting change the positions.
        /// </summary>
        private List<int> _suggestedIndexes = new List<int>();

        public SuggestComboBox()
            : this(null)
        {
        }

        /// <param name="detailMember">An item property whose text, when not empty, is shown beside
        /// the item's suggestion.</param>
        public SuggestComboBox(string detailMember)
        {
            _detailMember = detailMember;
            _suggestList.Click += (sender, e) => Choose();
            _suggestList.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Choose();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    HideSuggestions();
                }
            };
        }

        /// <summary>
        /// Whether a suggestion text matches the typed text; null: it contains it, ignoring case.
        /// </summary>
        public Func<string, string, bool> FilterRule { get; set; }

        /// <summary>
        /// The texts to match, one per item in item order; null: the item texts.
        /// </summary>
        public Func<ObjectCollection, IEnumerable<string>> PropertySelector { get; set; }

        /// <summary>
        /// Height of the suggestion list in pixels.
        /// </summary>
        public int SuggestBoxHeight { get; set; } = 96;

        /// <summary>
        /// The key the suggestions are sorted by; null: item order.
        /// </summary>
        public Func<string, string> SuggestListOrderRule { get; set; }

        protected override void OnTextUpdate(EventArgs e)
        {
            base.OnTextUpdate(e);
            ShowSuggestions();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!_suggestList.Visible)
            {
                return;
            }

            if (e.KeyCode == Keys.Down)
            {
                // Handled stops the combo box from moving its own selection, so Down moves into
                // the list.
                _suggestList.SelectedIndex = 0;
                _suggestList.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                Choose();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideSuggestions();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Pressing Down moves focus to the list, which raises Leave. The list stays open in
            // that case.
            if (!_suggestList.Focused)
            {
                HideSuggestions();
            }
        }

        private void ShowSuggestions()
        {
            var form = FindForm();
            var typed = Text;
            // A control not yet on a form has nowhere to place the list, and empty text would
            // match every item.
            if (form == null || typed.Length == 0)
            {
                HideSuggestions();
                return;
            }

            var filter = FilterRule ?? ((text, part) => text.IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0);
            var texts = PropertySelector?.Invoke(Items) ?? Items.Cast<object>().Select(GetItemText);
            // The index is the position in the texts sequence, so PropertySelector must yield one
            // text per item in item order. A null text is matched as an empty one.
            var matches = texts.Select((text, index) => new { Text = text ?? string.Empty, Index = index })
                .Where(m => filter(m.Text, typed));
            if (SuggestListOrderRule != null)
            {
                matches = matches.OrderBy(m => SuggestListOrderRule(m.Text));
            }

            var suggestions = matches.ToList();
            _suggestedIndexes = suggestions.Select(m => m.Index).ToList();
            _suggestList.Items.Clear();
            // Trim drops the trailing space when the detail is empty, so "Anne" stays "Anne"
            // rather than "Anne ".
            _suggestList.Items.AddRange(suggestions.Select(m => (object)(m.Text + " " + Detail(Items[m.Index])).Trim()).ToArray());
            if (suggestions.Count == 0)
            {
                HideSuggestions();
                return;
            }

            // The list is added to the form only once and then reused.
            if (_suggestList.Parent != form)
            {
                form.Controls.Add(_suggestList);
            }

            // Converts the box's bottom-left corner from parent coordinates to form coordinates.
            // For example, a box at Left 10, Bottom 30 inside a panel at (100, 50) gives the list
            // a position of (110, 80).
            _suggestList.Bounds = new Rectangle(form.PointToClient(Parent.PointToScreen(new Point(Left, Bottom))), new Size(Width, SuggestBoxHeight));
            _suggestList.Visible = true;
            _suggestList.BringToFront();
        }

        private string Detail(object item)
        {
            // A missing property gives null, and this shows as no detail.
            return _detailMember == null ? string.Empty : TypeDescriptor.GetProperties(item)[_detailMember]?.GetValue(item)?.ToString() ?? string.Empty;
        }

        private void Choose()
        {
            // Enter in the box leaves the list selection at -1, and this picks the first
            // suggestion.
            var index = Math.Max(_suggestList.SelectedIndex, 0);
            // With no suggestions the map is empty, and the current selection is kept.
            if (index < _suggestedIndexes.Count)
            {
                SelectedIndex = _suggestedIndexes[index];
            }

            HideSuggestions();
            Focus();
        }

        private void HideSuggestions()
        {
            _suggestList.Visible = false;
        }
    }
}
