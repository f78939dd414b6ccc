/*
 * Lists the given pptStyle items. When the user double-clicks an item or presses the select
 * button, it stores the chosen style's name in selectStyleName and closes.
 */
using pptGenerater.Models;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace pptGenerater
{
    /// <summary>
    /// StyleSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StyleSelectWindow : Window
    {
        
        /// <summary>
        /// Stays null when the window closes through the exit button. It is set only just before a
        /// close triggered by a selection.
        /// </summary>
        public string selectStyleName;
        public StyleSelectWindow(List<pptStyle> psList)
        {
            InitializeComponent();
            pptStyleListView.ItemsSource = psList;
        }

        private void pptStyleListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With no selected item the handler returns early and the window stays open.
            if (pptStyleListView.SelectedItem == null)
            {
                return;
            }

            pptStyle selectPptStyle =(pptStyle)pptStyleListView.SelectedItem;
            selectStyleName = selectPptStyle.name;
            this.Close();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void selectStyleBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same rule as the double-click path: pressing select with nothing chosen keeps the
            // window open and leaves selectStyleName unchanged.
            if (pptStyleListView.SelectedItem == null)
            {
                return;
            }

            pptStyle selectPptStyle = (pptStyle)pptStyleListView.SelectedItem;
            selectStyleName = selectPptStyle.name;
            this.Close();
        }
    }
}
