/*
 * Fades a user control in and out by animating its Opacity. Each call starts a new key-frame
 * animation that replaces the running one and begins from the current opacity. So Hide after a
 * half-finished Show fades down from wherever Show had reached.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace Generic.Controls
{
    /// <summary>
    /// Interaction logic for waitWindow.xaml
    /// </summary>
    public partial class WaitWindow : UserControl
    {
        public WaitWindow()
        {
            this.InitializeComponent();
        }

        public void Show()
        {
            DoubleAnimationUsingKeyFrames anim = new DoubleAnimationUsingKeyFrames();
            anim.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2))));
            this.BeginAnimation(UIElement.OpacityProperty, anim);
        }

        public void ShowFast()
        {
            DoubleAnimationUsingKeyFrames anim = new DoubleAnimationUsingKeyFrames();
            // A key time of zero makes the jump to full opacity immediate.
            anim.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
            this.BeginAnimation(UIElement.OpacityProperty, anim);
        }

        public void Hide()
        {
            DoubleAnimationUsingKeyFrames anim = new DoubleAnimationUsingKeyFrames();
            anim.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2))));
            this.BeginAnimation(UIElement.OpacityProperty, anim);
        }

        public double Opac
        {
            set
            {
                // This sets the local value. While one of the animations above still holds
                // Opacity, the animated value is the one shown.
                this.Opacity = value;
            }
        }
    }
}
