/*
 * A keypad calculator window. Each button inserts its character at the caret of InputBox. The
 * evaluate button hands the whole text to the shared evaluator and shows either the value or an
 * error text in ResultBox. The closing button hides the window and parses ResultBox into Result
 * for the caller to read. Before every insertion the current text is pushed onto trace, and the
 * undo button pops it back; deleting and clearing push nothing.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MathParser;

namespace Finance.Addins.Calculator
{
    /// <summary>
    /// Логика взаимодействия для Calculator.xaml
    /// </summary>
    public partial class CalculatorAddin : Window
    {
        /// <summary>
        /// Backing store for Result; Button_Click writes it as the window is hidden.
        /// </summary>
        private decimal ci;

        /// <summary>
        /// Holds copies of the InputBox text taken before each insertion; button32 pops one to put
        /// the earlier text back.
        /// </summary>
        private readonly MathParser.Backward trace = new MathParser.Backward();

        /// <summary>
        /// One evaluator instance serves both the evaluation in button18 and the variable listing
        /// in button33.
        /// </summary>
        private readonly MathParser.Evaluator evaluator = new MathParser.Evaluator();

        public CalculatorAddin()
        {
            InitializeComponent();
        }   

        /// <summary>
        /// Calculator Result
        /// </summary>
        public decimal Result
        {
            get { return ci; }
            set { ci = value; }
        }

        /// <summary>
        /// Inserts str at the caret and moves the caret one place right, which lands just after the
        /// one-character strings the buttons pass. For example, text "12" with caret 1 and str "5"
        /// gives "152" with caret 2. Text is replaced as a whole, so the caret is set again
        /// afterward.
        /// </summary>
        void AddDigit(string str)
        {
            trace.Push(InputBox.Text);
            var pos = InputBox.SelectionStart;
            InputBox.Text = InputBox.Text.Insert(pos, str);
            InputBox.SelectionStart = pos + 1;
        }

        /// <summary>
        /// Inserts a function text and puts the caret just inside its first '(' so arguments can be
        /// typed next. For example, "sin()" inserted at caret 4 finds '(' at index 3 and leaves the
        /// caret at 8. The text must contain '('.
        /// </summary>
        void AddFunction(string str)
        {
            trace.Push(InputBox.Text);
            var pos = InputBox.SelectionStart;
            InputBox.Text = InputBox.Text.Insert(pos, str);
            int ps = 0;

            while (str[ps] != '(')
            {
                ps++;
            }

            InputBox.SelectionStart = pos + ps + 1;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("1");
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("2");
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("3");
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("4");
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("5");
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("6");
        }

        private void button7_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("7");
        }

        private void button8_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("8");
        }

        private void button9_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("9");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Hides rather than closes, so the window object and its fields stay available after
            // it disappears.
            this.Hide();
            decimal res;

            // Dots become commas before parsing with the current culture, so "3.5" reads as 3,5
            // where comma is the decimal separator; text that does not parse, such as an error
            // message, gives 0.
            if (decimal.TryParse(ResultBox.Text.Replace(".", ","), out res))
            {
                this.Result = res;
            }
            else
            {
                this.Result = 0.0m;
            }
        }

        private void combo_SelectedChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (ComboBoxItem)this.comboFunctions.SelectedItem;

            AddFunction(item.Content.ToString());
        }

        private void button11_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("-");
        }

        private void button15_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("/");
        }
        /// <summary>
        /// Добавляет +
        /// </summary>
        private void button10_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("+");
        }

        private void button13_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("*");
        }

        private void button14_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("^");
        }

        private void button19_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("%");
        }

        private void button27_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("=");
        }

        private void button28_Click(object sender, RoutedEventArgs e)
        {
            AddDigit(";");
        }

        private void button26_Click(object sender, RoutedEventArgs e)
        {
            var pos = this.InputBox.SelectionStart;

            // Moves the caret one place left, stopping at the start of the text.
            if (pos - 1 >= 0)
            {
                this.InputBox.SelectionStart = pos - 1;
            }
        }

        private void button29_Click(object sender, RoutedEventArgs e)
        {
            var pos = this.InputBox.SelectionStart;
            this.InputBox.SelectionStart = pos + 1;
        }

        private void button24_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("a");
        }

        private void button25_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("b");
        }

        private void button23_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("c");
        }

        private void button16_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("0");
        }

        private void button12_Click(object sender, RoutedEventArgs e)
        {
            // Two separate AddDigit calls, so trace receives two copies, one per zero.
            AddDigit("0");
            AddDigit("0");
        }

        private void button17_Click(object sender, RoutedEventArgs e)
        {
            AddDigit(".");
        }

        private void button21_Click(object sender, RoutedEventArgs e)
        {
            AddDigit("(");
        }

        private void button20_Click(object sender, RoutedEventArgs e)
        {
            AddDigit(")");
        }

        private void button22_Click(object sender, RoutedEventArgs e)
        {
            AddDigit(",");
        }

        private void button30_Click(object sender, RoutedEventArgs e)
        {
            if (this.InputBox.SelectionStart >= 0)
            {
                // With no selection, removes the character before the caret and moves the caret
                // back one, so "12+3" with caret 3 becomes "123" with caret 2. With a selection,
                // removes the selected range; at the start with nothing selected, zero characters
                // are removed.
                if (this.InputBox.SelectionLength == 0 && this.InputBox.SelectionStart > 0)
                {
                    var pos = this.InputBox.SelectionStart - 1;
                    this.InputBox.Text = this.InputBox.Text.Remove(this.InputBox.SelectionStart - 1, 1);
                    this.InputBox.SelectionStart = pos;
                }
                else
                {
                    this.InputBox.Text = this.InputBox.Text.Remove(this.InputBox.SelectionStart, this.InputBox.SelectionLength);
                }
            }
        }

        private void button31_Click(object sender, RoutedEventArgs e)
        {
            // Clears both boxes while leaving trace as it is.
            this.InputBox.Text = "";
            this.ResultBox.Text = "";
        }

        private void button32_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Puts back the text recorded before the latest insertion; if Pop throws, the
                // input is cleared instead.
                this.InputBox.Text = trace.Pop();
            }
            catch
            {
                this.InputBox.Text = "";
            }
        }

        private void button18_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Evaluates the whole input. Each known parser exception writes its own message to
                // ResultBox, and any other exception falls to the last handler with its own
                // message.
                this.ResultBox.Text = evaluator.Evaluate(this.InputBox.Text);
            }
            catch (global::MathParser.Exceptions.InvalidScobeException)
            {
                this.ResultBox.Text = "Неправильно поставлены скобки";
            }
            catch (global::MathParser.Exceptions.MathException mex)
            {
                this.ResultBox.Text = "Ошибка: " + mex.Message;
            }
            catch (global::MathParser.Exceptions.StackEmptyException)
            {
                this.ResultBox.Text = "Стек пуст";
            }
            catch (global::MathParser.Exceptions.UnknownOperatorException)
            {
                this.ResultBox.Text = "Неивестный символ";
            }
            catch (Exception ex)
            {
                this.ResultBox.Text = "Недопутимая ошибка: " + ex.Message;
            }
        }

        private void button33_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            
            // Writes every variable the evaluator holds as name=value pairs, each ending in ';',
            // for example "a=2;b=3;".
            foreach (global::MathParser.Engine.Variable v in evaluator.Variables)
            {
                sb.AppendFormat("{0}={1};", v.Name, v.Value);
            }

            this.ResultBox.Text = sb.ToString();
        }

        private void Border_MouseMove(object sender, MouseEventArgs e)
        {
            // Lets the window be dragged by this border while the left button is held.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
