/*
 * A borderless color picker window. Clicking or dragging over an image samples the pixel under the
 * mouse, copies its red, green and blue values to sliders and a preview rectangle, and raises
 * ColorPickedEvent with the Color. Both mouse handlers go through one sampling method, so a change
 * there affects clicking and dragging alike.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace pptGenerater
{
    /// <summary>
    /// ColorPickerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ColorPickerWindow : Window
    {
        public delegate void ColorPickedHandler(object obj);
        /// <summary>
        /// Raised with a Color boxed as object on each sample, so subscribers must cast it back.
        /// </summary>
        public event ColorPickedHandler ColorPickedEvent;
        public ColorPickerWindow()
        {
            InitializeComponent();

        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void HeaderGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            selectColorByMouse();
        }

        /// <summary>
        /// 用于拖动上色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorPickImg_MouseMove(object sender, MouseEventArgs e)
        {
            // Samples only while the left button is held, so hovering alone leaves the color
            // unchanged.
            if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
            {
                selectColorByMouse();
             }
        }

        private void selectColorByMouse()
        {
            // The mouse position is relative to the image control and truncated to whole pixels.
            var x = (int)Mouse.GetPosition(colorPickImg).X;
            var y = (int)Mouse.GetPosition(colorPickImg).Y;
            CroppedBitmap colorPicker = new CroppedBitmap(colorPickImg.Source as BitmapSource, new Int32Rect(x, y, 1, 1));
            byte[] pixels = new byte[4];
            // Copies the single cropped pixel into four bytes with a stride of 4.
            colorPicker.CopyPixels(pixels, 4, 0);
            Console.WriteLine("Pixels[1]={0}, [2]={1}, [3]={2}, [4]={3}", pixels[0], pixels[1], pixels[2], pixels[3]);
            // The bytes are read as blue, green and red. The fourth byte is ignored and alpha is
            // fixed at 255.
            Color c = Color.FromArgb(255, pixels[2], pixels[1], pixels[0]);

            Rslider.Value = c.R;
            Gslider.Value = c.G;
            Bslider.Value = c.B;
            Brush new_brush = new SolidColorBrush(c);
            pickedColorRect.Fill = new_brush;
            ColorPickedEvent.Invoke(c);

        }

        
    }
}
