/*
 * Lists boot options bound to BootOptionPriorities and lets the user reorder them by dragging.
 * Each drop reorders the collection in place. IsChange compares each position with that item's
 * SequenceNumber, and GetBootOrder exports the GroupNumber values in the displayed order.
 */
using Norrano.Bios.SetupControlEnvironment.GlobalVariables.BootOption;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace BiosSetupConsole.Features
{
    /// <summary>
    /// Interaction logic for BootPriorityUserControl.xaml
    /// </summary>
    public partial class BootPriorityUserControl : UserControl
    {
        public static readonly DependencyProperty BootOptionPrioritiesProperty =
            DependencyProperty.Register("BootOptionPriorities", typeof(ObservableCollection<BootLoadOption>), typeof(BootPriorityUserControl), new UIPropertyMetadata(null));

        public ObservableCollection<BootLoadOption> BootOptionPriorities
        {
            get { return (ObservableCollection<BootLoadOption>)GetValue(BootOptionPrioritiesProperty); }
            set { SetValue(BootOptionPrioritiesProperty, value); }
        }

        public event RoutedEventHandler BackButtonClicked;

        public BootPriorityUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The list must be non-null. It is emptied first, so a null or empty collection yields an
        /// empty list.
        /// </summary>
        public void GetBootOrder(ref List<Int16> pCurrentBootOrder)
        {
            if (pCurrentBootOrder.Count > 0)
            {
                pCurrentBootOrder.Clear();
            }

            if (BootOptionPriorities == null)
            {
                return;
            }

            if(BootOptionPriorities.Count == 0)
            {
                return;
            }

            foreach(BootLoadOption aOption in BootOptionPriorities)
            {
                // Convert.ToInt16 throws if a value falls outside the Int16 range.
                pCurrentBootOrder.Add(Convert.ToInt16(aOption.GroupNumber));
            }
        }

        public bool IsChange()
        {
            bool isChange = false;
            if (BootOptionPriorities == null)
            {
                return isChange;
            }

            if (BootOptionPriorities.Count == 0)
            {
                return isChange;
            }

            for(int i=0;i<BootOptionPriorities.Count;i++)
            {
                // For example, an item with SequenceNumber 2 at index 0 reports a change and ends
                // the scan.
                if(i != BootOptionPriorities[i].SequenceNumber)
                {
                    isChange = true;
                    break;
                }
            }

            return isChange;
        }

        protected void OnBackButtonClicked(RoutedEventArgs e)
        {
            // Lets the host react to the back button; nothing happens when no handler is attached.
            if (BackButtonClicked != null)
                BackButtonClicked(this, e);
        }

        private void ListBoxItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is ListBoxItem)
            {
                ListBoxItem aItem = sender as ListBoxItem;
                // DoDragDrop blocks until the drag ends, so the item is selected only after the
                // drop has been handled.
                DragDrop.DoDragDrop(aItem, aItem.DataContext, DragDropEffects.Move);
                aItem.IsSelected = true;
            }
        }

        private void ListBoxItem_Drop(object sender, DragEventArgs e)
        {
            BootLoadOption source = e.Data.GetData(typeof(BootLoadOption)) as BootLoadOption;
            if (source == null)
            {
                return;
            }
            BootLoadOption target = ((ListBoxItem)(sender)).DataContext as BootLoadOption;
            // These indices come from the list box but are applied to BootOptionPriorities, so
            // both must hold the same order.
            int removedIdx = bootPriorityListBox.Items.IndexOf(source);
            int targetIdx = bootPriorityListBox.Items.IndexOf(target);
            if (removedIdx < targetIdx)
            {
                // Inserting after the target first keeps the source's old index valid: moving A
                // onto C in A,B,C,D gives A,B,C,A,D, then B,C,A,D.
                BootOptionPriorities.Insert(targetIdx + 1, source);
                BootOptionPriorities.RemoveAt(removedIdx);
            }
            else
            {
                // Inserting before the target shifts the old copy right by one: moving D onto B
                // gives A,D,B,C,D, then A,D,B,C.
                int remIdx = removedIdx + 1;
                if (BootOptionPriorities.Count + 1 > remIdx)
                {
                    BootOptionPriorities.Insert(targetIdx, source);
                    BootOptionPriorities.RemoveAt(remIdx);
                }
            }
        }

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            OnBackButtonClicked(e);
        }
    }
}
