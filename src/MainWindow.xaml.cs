/*
 * Main WPF window that loads praise songs, hymns, Bible books, versicles and slide styles at
 * startup, shows them in tabbed lists, and passes the chosen text or objects together with the
 * current style to pptControl to build presentations. curPptStyleData is the one working style
 * shared by every tab. Choosing a style copies its fields into it, the style editor controls bind
 * to it through controlShapGrid.DataContext, and every generate call passes it along. Each tab
 * keeps its own style name, and reSelectStyle reapplies that name whenever the selected tab
 * changes. Lists are plain List<T> objects, so every edit is followed by setting ItemsSource to
 * null and back to make the view re-read them.
 */
using Microsoft.Win32;
using pptGenerater.Controller;
using pptGenerater.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace pptGenerater
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Loads data at startup and saves the praise, hymn and style lists; every save method here
        /// treats a return of -1 as failure.
        /// </summary>
        fileControl _fCtl;
        /// <summary>
        /// Every generate call goes through this object, always with curPptStyleData as the style
        /// argument.
        /// </summary>
        pptControl _pptCtl;
        /// <summary>
        /// Used only in the constructor to build bibleData; Bible text is not loaded through _fCtl.
        /// </summary>
        bibleClass _bC;
        /// <summary>
        /// Converts between the preview text boxes and string lists: stringToStrings splits box
        /// text into lines, and getStringByStringListAsOneLineOneSlide joins lines for display.
        /// </summary>
        pptGenCommon _pptGenCommon;

        public List<bibleBook> bibleData;
        public List<versicle> versicleData;
        public List<praise> praiseData;
        /// <summary>
        /// Set list built from the praise and hymn tabs. Its order is the order passed to
        /// generateContiPPT, and the up and down buttons change that order.
        /// </summary>
        public List<praise> contiData;
        public List<hymnOld> hymnsOldData;
        public List<hymn> hymnsData;
        public List<pptStyle> pptStyleData;
        /// <summary>
        /// Verse ranges collected by bibleLineAddToListBtn, each with its own book, page and verse
        /// texts; bibleGroupPPTGenbtn sends the whole list in one call.
        /// </summary>
        public List<bibleLineGroup> curBibleLineGroupData;

        /// <summary>
        /// Created once in the constructor and never replaced afterwards; only its fields are
        /// overwritten, so the controlShapGrid binding and every reference to it stay valid. Edits
        /// made through the style controls land here and reach pptStyleData only when the style
        /// save button copies them back.
        /// </summary>
        public pptStyle curPptStyleData;

        /// <summary>
        /// Refilled from the Bible line selection on each GoGenPPT run on the Bible tab.
        /// </summary>
        public List<bibleLine> mouseSelectedLine;        //마우스로 선택된 line 들을 모아놓은 리스트

        /// <summary>
        /// Per-tab style names. initSeveralTabStyle sets their starting values, each tab's style
        /// button replaces one of them, and reSelectStyle reads them on every tab change.
        /// </summary>
        string tabBible_StyleName;
        string tabPraise_StyleName;
        string tabHymns_StyleName;
        string tabConti_StyleName;
        string tabVersicle_StyleName;

        System.Windows.Point startPoint;

        /// <summary>
        /// Order matters here: the server fetch runs before anything else is loaded, the tab names
        /// are set before Window_Loaded reads them, and curPptStyleData must exist before
        /// selectStyleChanged binds it.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            _fCtl = new fileControl();
            _pptCtl = new pptControl();
            _pptGenCommon = new pptGenCommon();
            
            // A negative result means the data files could not be fetched. The process then ends
            // before any list is loaded, so the rest of the constructor never runs against missing
            // data.
            if(_fCtl.getDataFile_fromServer() < 0)
            {
                //파일을 서버로 부터 가져오지 못했을때
                MessageBox.Show("서버와의 연결에 문제가 있습니다. 다시실행해 주세요. 계속해서 되지 않는 다면 support@helpdesk.example 으로 연락주세요");
                Environment.Exit(0);
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                this.Close();
            }


            // Two lines of sample text give the slide preview something to show, so font, color
            // and shadow changes are visible before any content is chosen.
            pptTextBoxTbl.Text = "나는 첫번째 줄입니다\r\n두번째 줄 입니다";
            // Must run before Window_Loaded, which shows these names in the tab headers and uses
            // them to pick the first style.
            initSeveralTabStyle();

            // Every list starts empty. Most are then replaced by the lists that _fCtl and
            // bibleClass return, so these instances matter only if a loader is skipped.
            bibleData = new List<bibleBook>();
            versicleData = new List<versicle>();
            hymnsOldData = new List<hymnOld>();
            hymnsData = new List<hymn>();
            praiseData = new List<praise>();
            contiData = new List<praise>();
            pptStyleData = new List<pptStyle>();
            curPptStyleData = new pptStyle();
            mouseSelectedLine = new List<bibleLine>();
            curBibleLineGroupData = new List<bibleLineGroup>();

            //스타일설정
            pptStyleData = _fCtl.getPptStyleData();
            // Binds the loaded list directly, so the add, remove and rename handlers below change
            // what this ListView shows.
            pptStyleListView.ItemsSource = pptStyleData;

            // Copies the fields of the first style in the list and then breaks; when the list is
            // empty, curPptStyleData keeps the defaults of a new pptStyle.
            if (true)   //songStyle 로딩
            {
                foreach (pptStyle pps in pptStyleData)
                {
                    curPptStyleData.name = pps.name;
                    curPptStyleData.fontSizeAuto = pps.fontSizeAuto;
                    curPptStyleData.bgColor = pps.bgColor;
                    curPptStyleData.fontColor = pps.fontColor;
                    curPptStyleData.fontSize = pps.fontSize;
                    curPptStyleData.fontName = pps.fontName;
                    curPptStyleData.fontShadowBlur = pps.fontShadowBlur;
                    curPptStyleData.fontShadowColor = pps.fontShadowColor;
                    curPptStyleData.fontShadowEnable = pps.fontShadowEnable;
                    curPptStyleData.fontShadowDepth = pps.fontShadowDepth;
                    curPptStyleData.fontShadowTrans = pps.fontShadowTrans;
                    curPptStyleData.slideHeight = pps.slideHeight;
                    curPptStyleData.slideWidth = pps.slideWidth;
                    curPptStyleData.textBoxBgColor = pps.textBoxBgColor;
                    curPptStyleData.textBoxBgEnable = pps.textBoxBgEnable;
                    curPptStyleData.textBoxBgHeight = pps.textBoxBgHeight;
                    curPptStyleData.textBoxBgStartX = pps.textBoxBgStartX;
                    curPptStyleData.textBoxBgStartY = pps.textBoxBgStartY;
                    curPptStyleData.textBoxBgWidth = pps.textBoxBgWidth;
                    curPptStyleData.textMarginBottom = pps.textMarginBottom;
                    curPptStyleData.textMarginLeft = pps.textMarginLeft;
                    curPptStyleData.textMarginRight = pps.textMarginRight;
                    curPptStyleData.textMarginTop = pps.textMarginTop;
                    break;
                }
            }

            // Source and target are the same object here, so the field copies change nothing. The
            // call still binds controlShapGrid, sets the sliders and colors, and lays out the
            // preview slide.
            selectStyleChanged(curPptStyleData);



            //찬양가사 읽기
            praiseData = _fCtl.getPraiseData();

            // string.Compare uses the current thread culture, so ko-KR is set first to give Korean
            // collation. Sorting is by the first lyric line, not by name, so each praise needs at
            // least one lyric line for lyrics[0] to exist.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            praiseData.Sort((A, B) => { return string.Compare(A.lyrics[0], B.lyrics[0]); });
            praiseListView.ItemsSource = praiseData;


            // makeBibleBookList builds books whose pageList and lineList feed the page and verse
            // lists through the two selection handlers further down.
            _bC = new bibleClass();
            bibleData = _bC.makeBibleBookList();
            bibleBookListView.ItemsSource = bibleData;


            versicleData = _fCtl.getVersicleData();
            versicleListBox.ItemsSource = versicleData;

            hymnsData = _fCtl.getHymnsData();
            HymnsListView.ItemsSource = hymnsData;
        }

        /// <summary>
        /// Praise and conti both start on "praiseStyle", so until one of them is changed, both tabs
        /// reapply the same style.
        /// </summary>
        void initSeveralTabStyle() { 
            tabBible_StyleName = "bibleStyle";
            tabPraise_StyleName = "praiseStyle";
            tabHymns_StyleName = "hymnStyle";
            tabConti_StyleName = "praiseStyle";
            tabVersicle_StyleName = "versicleStyle";
        }

        #region -- header Things --
        /// <summary>
        /// Lets the custom header move the borderless window; DragMove must be called while the
        /// left mouse button is held down.
        /// </summary>
        private void HeaderGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        /// <summary>
        /// Ends the whole process at once instead of only closing this window.
        /// </summary>
        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Environment.Exit(0);
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            this.Close();
        }
        #endregion

        #region -- Window Things --

        /// <summary>
        /// The tab control already has a selected tab here, so reSelectStyle applies that tab's
        /// style before the five style name labels are filled.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            reSelectStyle();
            bibleStyleNameTbk.Text = tabBible_StyleName;
            versicleStyleNameTbk.Text = tabVersicle_StyleName;
            praiseStyleNameTbk.Text = tabPraise_StyleName;
            hymnsStyleNameTbk.Text = tabHymns_StyleName;
            contiStyleNameTbk.Text = tabConti_StyleName;
        }

        #endregion

        #region -- Hymns Things --
        /// <summary>
        /// Uses the preview text box rather than the stored hymn, so edits typed into the box
        /// appear in the slides even if they are never saved.
        /// </summary>
        private void hymnsPPTGenbtn_Click(object sender, RoutedEventArgs e)
        {
            if (TabHymns.IsSelected == true)
            {
                if (HymnsListView.SelectedItem == null) return;
                
                _pptCtl.generateHymnsPPT(HymnsPreviewTextTbx.Text, curPptStyleData);
                
            }

        }
        /// <summary>
        /// Joins the lyric lines with a CRLF after each line, the last one included. For example,
        /// ["a","b"] becomes "a\r\nb\r\n". A hymn with no lyrics leaves tempStr null, which clears
        /// the box.
        /// </summary>
        private void HymnsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (HymnsListView.SelectedItem == null) return;

            hymn selectedData = (HymnsListView.SelectedItem as hymn);
            string tempStr = null;
            foreach (string eL in selectedData.lyrics)
            {
                // Inserting at tempStr.Length appends to the end, so this branch and the first one
                // both add the line followed by CRLF.
                if (tempStr == null) tempStr = eL + "\r\n";
                else tempStr = tempStr.Insert(tempStr.Length, eL+"\r\n");
            }
            HymnsPreviewTextTbx.Text = tempStr;
        }



        /// <summary>
        /// Writes the edited preview text back into the selected hymn object and then saves the
        /// whole hymnsData list, not only the edited hymn.
        /// </summary>
        private void hymnsDataSavebtn_Click(object sender, RoutedEventArgs e)
        {
            if (HymnsListView.SelectedItem == null) return;

            if (MessageBox.Show("저장하시겠습니까?", "pptGenerator", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                hymn selectedData = (HymnsListView.SelectedItem as hymn);
                hymnsControl hC = new hymnsControl();
                // Changes the hymn object that hymnsData holds, so the save call below sends the
                // new lyrics without any list swap.
                hC.changeHymnLyricsByString(selectedData, HymnsPreviewTextTbx.Text);
                
                try
                {

                    // A return of -1 shows the error message, and a thrown exception shows its own
                    // message instead; in both cases the in-memory change stays.
                    if (_fCtl.saveHymnsStringData(hymnsData) != -1)
                    {
                        MessageBox.Show("찬송가 저장완료!!");
                    }
                    else { MessageBox.Show("찬송가 저장에 에러가 있습니다. 서버에 저장되지 않았을 가능성이 있습니다."); }
                }
                catch(Exception exe)
                {
                    MessageBox.Show(exe.Message);
                }
              }
        }
        #endregion

        /// <summary>
        /// Adds a new praise to the conti, named "찬(" + number + ")" + name; for example, hymn 305
        /// named X becomes "찬(305)X". Only the lyric strings are copied into a new list, so later
        /// edits to the hymn's list do not reach the conti entry.
        /// </summary>
        private void hymnsToContibtn_Click(object sender, RoutedEventArgs e)
        {
            if (HymnsListView.SelectedItem == null) return;

            hymn selectedData = (HymnsListView.SelectedItem as hymn);
            praise temp= new praise();
            temp.name = "찬("+selectedData.num.ToString()+")" + selectedData.name;
            foreach (string data in selectedData.lyrics)
            {
                temp.lyrics.Add(data);
            }

            contiData.Add(temp);

            // Setting ItemsSource to null first makes the ListView re-read contiData; assigning
            // the same list again without this would leave the view unchanged.
            contiListView.ItemsSource = null;
            contiListView.ItemsSource = contiData;
            // Switches to the conti tab. Through the tab control's selection change, this also
            // reapplies the conti tab's style.
            TabConti.IsSelected = true;
        }

        /// <summary>
        /// The dialog is modal, so selectStyleName is read only after it closes. The name is stored
        /// and shown even if no style matches; in that case curPptStyleData is left unchanged and
        /// the failure message appears. The style buttons of the other four tabs follow the same
        /// pattern.
        /// </summary>
        private void hymnsStyleChangeBtn_Click(object sender, RoutedEventArgs e)
        {
            StyleSelectWindow ssw = new StyleSelectWindow(this.pptStyleData);
            ssw.ShowDialog();
            this.tabHymns_StyleName = ssw.selectStyleName;
            hymnsStyleNameTbk.Text = ssw.selectStyleName;

            foreach (pptStyle data in pptStyleData)
            {
                if (data.name == ssw.selectStyleName)
                {
                    this.selectStyleChanged(data);
                    return;
                }
            }
            MessageBox.Show("스타일 변경에 실패했습니다!");
        }

        #region -- Bible Things -- 

        private void bibleLineListBox_SelectionChanged()
        {
            if (bibleLineListBox.SelectedItems.Count == 2)
            {
                List<bibleLine> selectedData = new List<bibleLine>();
                int minNum;
                int maxNum;

                foreach (bibleLine data in bibleLineListBox.SelectedItems)
                {
                    selectedData.Add(data);
                }
                
                if (selectedData[0].num < selectedData[1].num)
                {
                    minNum = selectedData[0].num-1;
                    maxNum = selectedData[1].num-1;
                }
                else
                {
                    minNum = selectedData[1].num-1;
                    maxNum = selectedData[0].num-1;
                }

                for (int i = minNum; i < maxNum; i++)
                {
                    ListBoxItem item = (ListBoxItem)bibleLineListBox.ItemContainerGenerator.ContainerFromIndex(i);
                    if (item.IsSelected == false) item.IsSelected = true;
                }
            }
            else if(bibleLineListBox.SelectedItems.Count > 2)
            {
                int i = bibleLineListBox.SelectedItems.Count;
            }
        }


        /// <summary>
        /// SelectedItems holds lines in the order they were clicked, so they are copied and sorted
        /// by verse number before generation. For example, clicking 7, then 3, then 5 produces
        /// slides for 3, 5, 7.
        /// </summary>
        private void biblePPTGenbtn_Click(object sender, RoutedEventArgs e)
        {
            if (bibleLineListBox.SelectedItems.Count == 0) return;
            if (bibleLineListBox.SelectedItems.Count!= 0)
            {
                List<bibleLine> selectedData = new List<bibleLine>();

                foreach (bibleLine data in bibleLineListBox.SelectedItems)
                {
                    selectedData.Add(data);
                }

                selectedData.Sort((A, B) => {
                    if (A.num > B.num) return 1;
                    else if (A.num < B.num) return -1;
                    else return 0;
                });


                _pptCtl.generateBiblePPT(selectedData, curPptStyleData);
            }
        }

        private void bibleDataSavebtn_Click(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Sends every collected group in one call; an empty list produces nothing.
        /// </summary>
        private void bibleGroupPPTGenbtn_Click(object sender, RoutedEventArgs e)
        {
            if (curBibleLineGroupData.Count == 0) return;
            _pptCtl.generateBibleLineGroupPPT(curBibleLineGroupData, curPptStyleData);
        }


        /// <summary>
        /// Drag selection: while the left button is held, each line the mouse enters is selected,
        /// and then every line between the lowest and the highest selected verse is filled in. Item
        /// positions are taken as verse number minus one, so this assumes lineList holds verses
        /// numbered from 1 in order.
        /// </summary>
        private void bibleLineListBoxItem_MouseEnter(object sender, MouseEventArgs e)
        {
            if(e.LeftButton == MouseButtonState.Pressed)
            {
                ListBoxItem curItem = sender as ListBoxItem;
                curItem.IsSelected = true;
                //마우스가 encounter 된 이벤트에 대해서 이밴트 핸들러를 실행하는듯,
                //아래 줄에서 마우스가 focuse 되면 바로 위 줄이 실행되고, 이벤트를 발생시킨다.
                //broadcast를 하는 개념이라고 보면됨
                curItem.Focus();

                bibleLineListBox.SelectedItems.Add(curItem);
                // maxNum starts at 0 and minNum at int.MaxValue, so the first selected verse replaces both.
                // The range then spans from the lowest to the highest selected verse, whichever
                // direction the drag went.
                int maxNum = 0;
                int minNum = int.MaxValue;

                //위로 선택했을시 아래로 선택했을시에 아래로 selectedItme 이 들어와서 죽음..
                //순서대로 들어오지 않는다는 의미 위로 선택시 정상적으로 ,
                //역순이면 들어오지 않음
                foreach (bibleLine eB in bibleLineListBox.SelectedItems)
                {
                    if (eB.num - 1 > maxNum) maxNum = eB.num - 1;
                    if (eB.num - 1 < minNum) minNum = eB.num - 1;
                }
                // True only once at least two distinct verses are selected; a single verse leaves
                // maxNum equal to minNum, and nothing is filled.
                if (maxNum > minNum)
                { 
                    // Example: with verses 3 and 7 selected, minNum is 2 and maxNum is 6, so
                    // indexes 2 to 5 (verses 3 to 6) are selected; verse 7 at index 6 is already
                    // selected, which is why the loop bound can be exclusive.
                    for (int i = minNum; i < maxNum; i++)
                    {
                        ListBoxItem item = (ListBoxItem)bibleLineListBox.ItemContainerGenerator.ContainerFromIndex(i);
                        if (item.IsSelected == false) item.IsSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the current line selection into one group entry holding the book, page and verse
        /// range. Both the book and the page must be selected, because their names and numbers are
        /// read from those lists.
        /// </summary>
        private void bibleLineAddToListBtn_Click(object sender, RoutedEventArgs e)
        {
            if (bibleLineListBox.SelectedItems.Count == 0) return;
            if (biblePageListView.SelectedItem == null) return; if (bibleBookListView.SelectedItem == null) return;

            bibleBook curBookData = (bibleBook)(bibleBookListView.SelectedItem);
            biblePage curPageData = (biblePage)(biblePageListView.SelectedItem);

            List<bibleLine> lines = new List<bibleLine>();
            foreach (bibleLine data in bibleLineListBox.SelectedItems)
            {
                lines.Add(data);
            }

            // Sorting puts the lowest verse first, so lines[0] and the last element give the range
            // ends. For example, selecting 5, 2, 3 gives start 2, end 5, and three texts. The
            // selection need not be contiguous, and only the selected verses' words are stored.
            lines.Sort((A, B) => {
                if (A.num > B.num) return 1;
                else if (A.num < B.num) return -1;
                else return 0;
            });

            bibleLineGroup bLG = new bibleLineGroup();
            bLG.bookName = curBookData.name;
            bLG.bookShortName = curBookData.shortName;
            bLG.pageNum = curPageData.num;
            bLG.startLineNum = lines[0].num;
            bLG.endLineNum = lines[lines.Count-1].num;
            foreach (bibleLine data in lines)
            {
                bLG.wordsList.Add(data.words);
            }

            // Same null-and-rebind refresh used for every list in this window, so the new group
            // shows at the end of the view.
            bibleLineGroupListView.ItemsSource = null;
            curBibleLineGroupData.Add(bLG);
            bibleLineGroupListView.ItemsSource = curBibleLineGroupData;
        }
        /// <summary>
        /// With no selected row, selectedData is null and List.Remove finds nothing to remove, so
        /// the list and view stay as they were.
        /// </summary>
        private void bibleLineDelFromListBtn_Click(object sender, RoutedEventArgs e)
        {
            if (bibleLineGroupListView.SelectedItems == null) return;

            bibleLineGroup selectedData = (bibleLineGroup)(bibleLineGroupListView.SelectedItem);
            bibleLineGroupListView.ItemsSource = null;
            curBibleLineGroupData.Remove(selectedData);
            bibleLineGroupListView.ItemsSource = curBibleLineGroupData;
        }


        /// <summary>
        /// A Preview (tunneling) event, so the clear runs before the clicked item handles its own
        /// selection, and a plain click or drag starts from an empty selection.
        /// </summary>
        private void bibleLineListBoxItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // bibleLineListBox 에서 적용되는 Style 에서 처리해준다
            // Control 이 눌러져 있을때 기존 들어가있었던 selected data 를 유지시켜 줄것이다
            if ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control)
                bibleLineListBox.SelectedItems.Clear();
        }

        #endregion

        private void bibleStyleChangeBtn_Click(object sender, RoutedEventArgs e)
        {
            StyleSelectWindow ssw = new StyleSelectWindow(this.pptStyleData);
            ssw.ShowDialog();
            this.tabBible_StyleName = ssw.selectStyleName;
            bibleStyleNameTbk.Text = ssw.selectStyleName;

            foreach (pptStyle data in pptStyleData)
            {
                if (data.name == ssw.selectStyleName)
                {
                    this.selectStyleChanged(data);
                    return;
                }
            }
            MessageBox.Show("스타일 변경에 실패했습니다!");
        }

        #region -- Versicle Things -- 

        /// <summary>
        /// Builds slides from the edited preview text with generateSongPPT, while GoGenPPT on this
        /// tab passes the versicle object to generateVersiclePPT instead.
        /// </summary>
        private void versiclePPTGenbtn_Click(object sender, RoutedEventArgs e)
        {
            if (versicleListBox.SelectedItem == null) return;

            _pptCtl.generateSongPPT(VersiclePreviewTextTbx.Text, curPptStyleData);
            
        }


        /// <summary>
        /// Shows the selected versicle's lines in the editable preview box, and
        /// versiclePPTGenbtn_Click reads that box back.
        /// </summary>
        private void versicleListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (versicleListBox.SelectedItem == null) return;

            versicle selectedData = (versicleListBox.SelectedItem as versicle);
            VersiclePreviewTextTbx.Text = _pptGenCommon.getStringByStringListAsOneLineOneSlide(selectedData.lines);
        }
        private void versicleDataSavebtn_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        private void versicleStyleChangeBtn_Click(object sender, RoutedEventArgs e)
        {
            StyleSelectWindow ssw = new StyleSelectWindow(this.pptStyleData);
            ssw.ShowDialog();
            this.tabVersicle_StyleName = ssw.selectStyleName;
            versicleStyleNameTbk.Text = ssw.selectStyleName;

            foreach (pptStyle data in pptStyleData)
            {
                if (data.name == ssw.selectStyleName)
                {
                    this.selectStyleChanged(data);
                    return;
                }
            }
            MessageBox.Show("스타일 변경에 실패했습니다!");
        }

        #region -- Praise Things -- 


        /// <summary>
        /// Passes the stored praise object, so unsaved changes in the preview box are not included;
        /// GoGenPPT on the praise tab uses the box text instead.
        /// </summary>
        private void praisePPTGenbtn_Click(object sender, RoutedEventArgs e)
        {
            if (praiseListView.SelectedItem == null) return;

            praise selectedData = (praiseListView.SelectedItem as praise);
            _pptCtl.generatePraisePPT(selectedData, curPptStyleData);
        }


        /// <summary>
        /// Confirms first, because savePraiseData writes the whole praise list to storage,
        /// including the server.
        /// </summary>
        private void praiseDataSavebtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("서버에도 저장됩니다, 저장하시겠습니까?", "pptGenerator", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Cleared text leaves the selected song as it is.
                if (praiseListView.SelectedItem != null && PraisePreviewTextTbx.Text.Length > 0)
                {
                    praise selectedData = (praiseListView.SelectedItem as praise);
                    // The selected song is replaced by a new object rather than edited, so any
                    // conti entry that holds the old object keeps the old lyrics.
                    praiseData.Remove(selectedData);

                    praise t = new praise();
                    List<string> tList = _pptGenCommon.stringToStrings(PraisePreviewTextTbx.Text);
                    // The first text line becomes the name and also stays the first lyric line,
                    // which is the key the list is sorted by.
                    t.name = tList[0];
                    foreach (string data in tList)
                    {
                        t.lyrics.Add(data);
                    }
                    praiseData.Add(t);

                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
                    praiseData.Sort((A, B) => { return string.Compare(A.lyrics[0], B.lyrics[0]); });

                    praiseListView.ItemsSource = null;
                    praiseListView.ItemsSource = praiseData;
                }

                // Runs even when nothing was replaced, so pressing save with no selection still
                // writes the current list.
                if (_fCtl.savePraiseData(praiseData) != -1)
                { MessageBox.Show("찬양 저장완료!!"); }
                else { MessageBox.Show("찬양 저장에 에러가 있습니다. 서버에 저장되지 않았을 가능성이 있습니다."); }
            }
        }


        /// <summary>
        /// Adds the box text as a new song, with its first line as the name. Pressing the button
        /// twice adds two identical entries, since no duplicate check is made.
        /// </summary>
        private void praiseAddToListBtn_Click(object sender, RoutedEventArgs e)
        {
            if (PraisePreviewTextTbx.Text == null) return;

            List<string> tList = _pptGenCommon.stringToStrings(PraisePreviewTextTbx.Text);
            // Text that stringToStrings turns into no lines adds nothing, so tList[0] below always
            // exists.
            if (tList.Count == 0) return;
 
            praise t = new praise();
            t.name = tList[0];
            foreach (string data in tList)
            {
                t.lyrics.Add(data);
            }
            praiseData.Add(t);

            Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            praiseData.Sort((A, B) => { return string.Compare(A.lyrics[0], B.lyrics[0]); });

            praiseListView.ItemsSource = null;
            praiseListView.ItemsSource = praiseData;
        }

        /// <summary>
        /// Removes the selected song from praiseData only; conti entries that hold the same object
        /// stay in contiData.
        /// </summary>
        private void praiseDelFromListBtn_Click(object sender, RoutedEventArgs e)
        {
            if (praiseListView.SelectedItem == null) return;

            praise selectedData = (praiseListView.SelectedItem as praise);
            praiseData.Remove(selectedData);

            Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            praiseData.Sort((A, B) => { return string.Compare(A.lyrics[0], B.lyrics[0]); });

            praiseListView.ItemsSource = null;
            praiseListView.ItemsSource = praiseData;
        }


        /// <summary>
        /// Fills the preview box that the save, add and GoGenPPT paths read back.
        /// </summary>
        private void praiseListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (praiseListView.SelectedItem == null) return;     

            praise selectedData = (praiseListView.SelectedItem as praise);
            PraisePreviewTextTbx.Text = _pptGenCommon.getStringByStringListAsOneLineOneSlide(selectedData.lyrics);
        }

        /// <summary>
        /// Adds the same praise object, not a copy, so one song can appear several times in the
        /// conti, and every copy shares its lyric list.
        /// </summary>
        private void praiseToContibtn_Click(object sender, RoutedEventArgs e)
        {
            if (praiseListView.SelectedItem == null) return;

            praise selectedData = (praiseListView.SelectedItem as praise);
            contiData.Add(selectedData);

            contiListView.ItemsSource = null;
            contiListView.ItemsSource = contiData;
            TabConti.IsSelected = true;
        }

        /// <summary>
        /// Setting SelectedItem to null raises SelectionChanged, which returns at its null guard;
        /// the box is then cleared for a new song.
        /// </summary>
        private void praiseNewToListBtn_Click(object sender, RoutedEventArgs e)
        {
            praiseListView.SelectedItem = null;
            PraisePreviewTextTbx.Text = null;
        }

        private void praisStyleChangeBtn_Click(object sender, RoutedEventArgs e)
        {
            StyleSelectWindow ssw = new StyleSelectWindow(this.pptStyleData);
            ssw.ShowDialog();
            this.tabPraise_StyleName = ssw.selectStyleName;
            praiseStyleNameTbk.Text = ssw.selectStyleName;

            foreach (pptStyle data in pptStyleData)
            {
                if (data.name == ssw.selectStyleName)
                {
                    this.selectStyleChanged(data);
                    return;
                }
            }
            MessageBox.Show("스타일 변경에 실패했습니다!");
        }
        #endregion

        /// <summary>
        /// The conti list order becomes the slide order; an empty list produces nothing.
        /// </summary>
        private void contiPPTGenbtn_Click(object sender, RoutedEventArgs e)
        {
            if (contiData.Count == 0) return;
            _pptCtl.generateContiPPT(contiData, curPptStyleData);
        }
        /// <summary>
        /// Moves the selected song one place earlier. For example, index 2 is removed and
        /// reinserted at 1, and the first entry does not move. IndexOf finds the first occurrence,
        /// so when the same song is listed twice, the earlier copy is the one that moves.
        /// </summary>
        private void contUpBtn_Click(object sender, RoutedEventArgs e)
        {
            int i;

            if (contiListView.SelectedItem == null) { 
                MessageBox.Show("선택된 찬양이 없습니다."); return;
            }
            praise selectedData = (praise)contiListView.SelectedItem;
            i = contiData.IndexOf(selectedData);

            if (i == 0) return;
            contiData.Remove(selectedData);
            contiData.Insert(i - 1, selectedData);

            // Rebinding clears the selection, so it has to be restored afterwards.
            contiListView.ItemsSource = null;
            contiListView.ItemsSource = contiData;

            // Invoking an empty action at ApplicationIdle priority returns only after the
            // dispatcher has worked through higher-priority work such as layout. That gives the
            // ListView time to create containers for the rebound items before ContainerFromItem is
            // asked for one.
            this.Dispatcher.Invoke(new ThreadStart(() => { }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            Thread.Sleep(10);

            ListViewItem tempData = (ListViewItem)contiListView.ItemContainerGenerator.ContainerFromItem(selectedData);
            // If no container exists yet, the moved song simply stays unselected.
            if (tempData == null) return;
            tempData.IsSelected = true;
        }

        /// <summary>
        /// Mirror of the up button: the entry at index i is reinserted at i + 1, and the last entry
        /// does not move.
        /// </summary>
        private void contiDownBtn_Click(object sender, RoutedEventArgs e)
        {
            int i;

            if (contiListView.SelectedItem == null) {
                MessageBox.Show("선택된 찬양이 없습니다."); return;
            }
            praise selectedData = (praise)contiListView.SelectedItem;
            i = contiData.IndexOf(selectedData);


            if (i == contiData.Count - 1) return;
            contiData.Remove(selectedData);
            contiData.Insert(i + 1, selectedData);

            contiListView.ItemsSource = null;
            contiListView.ItemsSource = contiData;

            this.Dispatcher.Invoke(new ThreadStart(() => { }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            Thread.Sleep(10);

            ListViewItem tempData = (ListViewItem)contiListView.ItemContainerGenerator.ContainerFromItem(selectedData);
            if (tempData == null) return;
            tempData.IsSelected = true;
        }
        /// <summary>
        /// Remove deletes the first occurrence, so when a song was added twice, the earliest copy
        /// goes first.
        /// </summary>
        private void contiDelBtn_Click(object sender, RoutedEventArgs e)
        {
            if (contiListView.SelectedItem == null)
            {
                MessageBox.Show("선택된 찬양이 없습니다."); return;
            }
            praise selectedData = (praise)contiListView.SelectedItem;
            if (contiData.IndexOf(selectedData) < 0) return;

            contiData.Remove(selectedData);

            contiListView.ItemsSource = null;
            contiListView.ItemsSource = contiData;
        }

        private void contiStyleChangeBtn_Click(object sender, RoutedEventArgs e)
        {
            StyleSelectWindow ssw = new StyleSelectWindow(this.pptStyleData);
            ssw.ShowDialog();
            this.tabConti_StyleName = ssw.selectStyleName;
            contiStyleNameTbk.Text = ssw.selectStyleName;

            foreach (pptStyle data in pptStyleData)
            {
                if (data.name == ssw.selectStyleName)
                {
                    this.selectStyleChanged(data);
                    return;
                }
            }
            MessageBox.Show("스타일 변경에 실패했습니다!");
        }

        #region -- Style Change Things --  색상+ 폰트 + 동기화?
        /// <summary>
        /// Applies a style by copying its fields into curPptStyleData rather than replacing that
        /// object, so the list entry pps is untouched until the style save button copies changes
        /// back. The preview controls, colors, font and slide layout are then refreshed from the
        /// result.
        /// </summary>
        void selectStyleChanged(pptStyle pps)
        {
            controlShapGrid.DataContext = null; //동기화 이벤트 한번에 정지시키기
            
            curPptStyleData.name = pps.name;             
            curPptStyleData.fontSizeAuto = pps.fontSizeAuto;
            curPptStyleData.bgColor = pps.bgColor;         
            curPptStyleData.fontColor = pps.fontColor;       
            curPptStyleData.fontSize = pps.fontSize;      
            curPptStyleData.fontName = pps.fontName;      
            curPptStyleData.fontShadowBlur = pps.fontShadowBlur;  
            curPptStyleData.fontShadowColor = pps.fontShadowColor;
            curPptStyleData.fontShadowEnable = pps.fontShadowEnable;
            curPptStyleData.fontShadowDepth = pps.fontShadowDepth; 
            curPptStyleData.fontShadowTrans = pps.fontShadowTrans; 
            curPptStyleData.slideHeight = pps.slideHeight;     
            curPptStyleData.slideWidth = pps.slideWidth;      
            curPptStyleData.textBoxBgColor = pps.textBoxBgColor;  
            curPptStyleData.textBoxBgEnable = pps.textBoxBgEnable;
            curPptStyleData.textBoxBgHeight = pps.textBoxBgHeight; 
            curPptStyleData.textBoxBgStartX = pps.textBoxBgStartX; 
            curPptStyleData.textBoxBgStartY = pps.textBoxBgStartY; 
            curPptStyleData.textBoxBgWidth = pps.textBoxBgWidth;  
            curPptStyleData.textMarginBottom = pps.textMarginBottom; 
            curPptStyleData.textMarginLeft = pps.textMarginLeft;   
            curPptStyleData.textMarginRight = pps.textMarginRight;  
            curPptStyleData.textMarginTop = pps.textMarginTop;   

            // Rebinding after all fields are written lets the bound controls read the new values
            // in one pass.
            controlShapGrid.DataContext = curPptStyleData;

            //Listener가 없는것들 은 자동으로 같이 안바뀐다.
            TextSizeSlider.Value = pps.fontSize;
            textShadowBlurSlider.Value = pps.fontShadowBlur;
            textShadowDepthSlider.Value = pps.fontShadowDepth;
            textShadowTransrSlider.Value = pps.fontShadowTrans;
            TextLineSpaceSlider.Value = pps.textLineSpaceing;

            // Colors are stored as packed ints and turned back into WPF brushes for the color
            // swatches and the preview text.
            TextColorRect.Fill = getBrushFromIntColor(curPptStyleData.fontColor);
            pptTextBoxTbl.Foreground = getBrushFromIntColor(curPptStyleData.fontColor);
            BgColorRect.Fill = getBrushFromIntColor(curPptStyleData.bgColor);
            TextBoxColorRect.Fill = getBrushFromIntColor(curPptStyleData.textBoxBgColor);
            TextShadowColorRect.Fill = getBrushFromIntColor(curPptStyleData.fontShadowColor);
            // The shadow color is set on the preview's DropShadowEffect as well as on its swatch.
            ChangeTextShadowColor(getColorFromIntColor(curPptStyleData.fontShadowColor));
            // Also writes the font name back into curPptStyleData, where it already equals
            // pps.fontName.
            textFontFamilyChange(curPptStyleData.fontName);

            // Margins, slide size and text box position all come from the fields just copied.
            changeSlideLayoutAll();
        }

        /// <summary>
        /// The preview text box font is two fifths of the slide font, in integer math. For example,
        /// 36 gives 72 / 5 = 14, and 50.7 is truncated to 50 first, giving 20. Setting the slider
        /// in selectStyleChanged triggers this handler too.
        /// </summary>
        private void TextSizeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int previewFontSize = (int)(TextSizeSlider.Value) * 2 / 5;
            int slideFontSize = (int)(TextSizeSlider.Value);
            PraisePreviewTextTbx.FontSize = previewFontSize;
            pptTextBoxTbl.FontSize = slideFontSize;
        }

        private void TextLineSpaceSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }
        /// <summary>
        /// Reuses the effect already on pptTextBoxTbl, so that element must carry a
        /// DropShadowEffect for the cast to work; the same holds for the depth, transparency and
        /// color handlers.
        /// </summary>
        private void textShadowBlurSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            System.Windows.Media.Effects.DropShadowEffect eff = (System.Windows.Media.Effects.DropShadowEffect)pptTextBoxTbl.Effect;
            eff.BlurRadius = textShadowBlurSlider.Value;
            pptTextBoxTbl.Effect = eff;
        }

        /// <summary>
        /// Depth is two thirds of the slider value; for example, 30 gives a depth of 20.
        /// </summary>
        private void textShadowDepthSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            System.Windows.Media.Effects.DropShadowEffect eff = (System.Windows.Media.Effects.DropShadowEffect)pptTextBoxTbl.Effect;
            eff.ShadowDepth = textShadowDepthSlider.Value*2/3;
            pptTextBoxTbl.Effect = eff;
        }

        /// <summary>
        /// The slider is a transparency percentage, so 0 gives an opacity of 1.0, 25 gives 0.75,
        /// and 100 gives 0.
        /// </summary>
        private void textShadowTransrSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            System.Windows.Media.Effects.DropShadowEffect eff = (System.Windows.Media.Effects.DropShadowEffect)pptTextBoxTbl.Effect;
            eff.Opacity = (100-textShadowTransrSlider.Value)/100;
            pptTextBoxTbl.Effect = eff;
        }

        void ChangeTextShadowColor(Color color)
        {
            System.Windows.Media.Effects.DropShadowEffect eff = (System.Windows.Media.Effects.DropShadowEffect)pptTextBoxTbl.Effect;
            eff.Color = color;
            pptTextBoxTbl.Effect = eff;
        }
        #endregion

        #region --  Slide Layout change Things -- 
        /// <summary>
        /// Each step below also has its own button, so values edited through the bound controls can
        /// be applied to the preview one part at a time.
        /// </summary>
        void changeSlideLayoutAll()
        {
            textMarginChange();
            slideSizeChange();
            slideTextBoxLayoutChange();
        }
        private void textMarginChangeBtn_Click(object sender, RoutedEventArgs e)
        {
            textMarginChange();
        }

        private void slideSizeChangeBtn_Click(object sender, RoutedEventArgs e)
        {
            slideSizeChange();
        }

        private void textBoxLayoutChangeBtnn_Click(object sender, RoutedEventArgs e)
        {
            slideTextBoxLayoutChange();
        }


        void textMarginChange()
        {
            Thickness temp = new Thickness();
            temp.Left = curPptStyleData.textMarginLeft;
            temp.Right = curPptStyleData.textMarginRight;
            temp.Top = curPptStyleData.textMarginTop;
            temp.Bottom = curPptStyleData.textMarginBottom;
            pptTextBoxTbl.Margin = temp;
        }
        /// <summary>
        /// The preview slide grid takes the style's slide size directly.
        /// </summary>
        void slideSizeChange()
        {
            pptSlideGrid.Width = curPptStyleData.slideWidth;
            pptSlideGrid.Height = curPptStyleData.slideHeight;

        }

        /// <summary>
        /// Only the left and top offsets are applied, which places the text box at textBoxBgStartX
        /// and textBoxBgStartY inside the slide.
        /// </summary>
        void slideTextBoxLayoutChange()
        {
            Thickness temp = new Thickness();
            temp.Left = curPptStyleData.textBoxBgStartX;
            temp.Top = curPptStyleData.textBoxBgStartY;
            pptTextBoxGrid.Margin = temp;
        }

        /// <summary>
        /// Writing fontName back into curPptStyleData is what lets a font picked in the dialog be
        /// kept by the style save button.
        /// </summary>
        void textFontFamilyChange(String fontName)
        {
            pptTextBoxTbl.FontFamily = new System.Windows.Media.FontFamily(fontName);
            fontControlTbk.Text = fontName;
            this.curPptStyleData.fontName = fontName;
        }
        #endregion

        #region -- Color Change Things --

        /// <summary>
        /// Packs red into the low byte, then green, then blue, and drops alpha: R + G*256 +
        /// B*65536. For example, R=255, G=128, B=0 gives 255 + 32768 = 33023.
        /// </summary>
        int colorToInt(Color c) { return c.R + c.G * 256 + c.B * 256 * 256; }

        /// <summary>
        /// Receives the picked color as an object from ColorPickerWindow, updates the swatch, and
        /// stores the packed value in the working style; the preview text color is updated only
        /// through selectStyleChanged.
        /// </summary>
        void TextColorPicked(object o)
        {
            Color c = (Color)o;
            System.Windows.Media.Brush brush = new System.Windows.Media.SolidColorBrush(c);
            this.TextColorRect.Fill = brush;
            curPptStyleData.fontColor = colorToInt(c);
        }

        void BgColorPicked(object o)
        {
            Color c = (Color)o;
            System.Windows.Media.Brush brush = new System.Windows.Media.SolidColorBrush(c);
            this.BgColorRect.Fill = brush;
            curPptStyleData.bgColor = colorToInt(c);
        }

        void TextBoxColorPicked(object o)
        {
            Color c = (Color)o;
            System.Windows.Media.Brush brush = new System.Windows.Media.SolidColorBrush(c);
            this.TextBoxColorRect.Fill = brush;
            curPptStyleData.textBoxBgColor = colorToInt(c);
        }

        /// <summary>
        /// Unlike the other picked handlers, this one also updates the live preview, through the
        /// shadow effect.
        /// </summary>
        void TextShadowColorPicked(object o)
        {
            Color color = (Color)o;
            System.Windows.Media.Brush brush = new System.Windows.Media.SolidColorBrush(color);
            this.TextShadowColorRect.Fill = brush;
            curPptStyleData.fontShadowColor = colorToInt(color);
            ChangeTextShadowColor(color);
        }

        /// <summary>
        /// The handler is attached before ShowDialog because the picker raises its event while the
        /// modal dialog is still open. The three rectangles below follow the same pattern.
        /// </summary>
        private void BgColorRect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ColorPickerWindow cpw = new ColorPickerWindow();
            cpw.ColorPickedEvent += new ColorPickerWindow.ColorPickedHandler(BgColorPicked);
            cpw.ShowDialog();
        }

        private void TextBoxColorRect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ColorPickerWindow cpw = new ColorPickerWindow();
            cpw.ColorPickedEvent += new ColorPickerWindow.ColorPickedHandler(TextBoxColorPicked);
            cpw.ShowDialog();
        }

        private void TextColorRect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ColorPickerWindow cpw = new ColorPickerWindow();
            cpw.ColorPickedEvent += new ColorPickerWindow.ColorPickedHandler(TextColorPicked);
            cpw.ShowDialog();
        }

        private void TextShadowColorRect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ColorPickerWindow cpw = new ColorPickerWindow();
            cpw.ColorPickedEvent += new ColorPickerWindow.ColorPickedHandler(TextShadowColorPicked);
            cpw.ShowDialog();
        }
        #endregion


        #region -- Style Listview Things --
        /// <summary>
        /// Copies the working style into the first list entry that has the same name, then saves
        /// the whole list. If no entry matches, nothing is copied, and the list is saved as it was.
        /// </summary>
        private void pptStyleSaveBtn_Click(object sender, RoutedEventArgs e)
        {
            foreach (pptStyle data in pptStyleData)
            {
                if (data.name == curPptStyleData.name)
                {
                    copyPptStyle(data, curPptStyleData);
                    break;
                }
            }          
            _fCtl.savePptStyleData(pptStyleData);
        }
        

        /// <summary>
        /// Field-by-field copy that keeps the target object itself. Unlike the copies in the
        /// constructor and selectStyleChanged, it includes textLineSpaceing.
        /// </summary>
        void copyPptStyle(pptStyle to, pptStyle from)
        {
            to.name = from.name;
            to.fontSizeAuto = from.fontSizeAuto;
            to.bgColor = from.bgColor;
            to.fontColor = from.fontColor;
            to.fontSize = from.fontSize;
            to.fontName = from.fontName;
            to.fontShadowBlur = from.fontShadowBlur;
            to.fontShadowColor = from.fontShadowColor;
            to.fontShadowEnable = from.fontShadowEnable;
            to.fontShadowDepth = from.fontShadowDepth;
            to.fontShadowTrans = from.fontShadowTrans;
            to.slideHeight = from.slideHeight;
            to.slideWidth = from. slideWidth;
            to.textBoxBgColor = from.textBoxBgColor;
            to.textBoxBgEnable = from.textBoxBgEnable;
            to.textBoxBgHeight = from.textBoxBgHeight;
            to.textBoxBgStartX = from.textBoxBgStartX;
            to.textBoxBgStartY = from.textBoxBgStartY;
            to.textBoxBgWidth = from.textBoxBgWidth;
            to.textMarginBottom = from.textMarginBottom;
            to.textMarginLeft = from.textMarginLeft;
            to.textMarginRight = from.textMarginRight;
            to.textMarginTop = from.textMarginTop;
            to.textLineSpaceing = from.textLineSpaceing;
        }

        /// <summary>
        /// Deletes the list entry named like the working style and saves right away. The return
        /// straight after Remove means the foreach never resumes over the changed list, so it does
        /// not throw.
        /// </summary>
        private void removePptStyleBtn_Click(object sender, RoutedEventArgs e)
        {
            //사람들이 타 스타일을 실수로 바꿀수도 있기 때문에 songStyle, bibleStyle 은 지우지 못하게 할 것임.
            foreach (pptStyle data in pptStyleData)
            {
                if (data.name == curPptStyleData.name)
                {
                    if (!(data.name == "songStyle" || data.name == "bibleStyle"))
                    {
                        this.pptStyleData.Remove(data);
                        _fCtl.savePptStyleData(pptStyleData);
                        pptStyleListView.ItemsSource = null;
                        pptStyleListView.ItemsSource = pptStyleData;
                        // UpdateLayout creates the item containers for the rebound list, so
                        // pptStyleViewReSelect0 can find the first one and select it, which then
                        // applies that style.
                        pptStyleListView.UpdateLayout();
                        pptStyleViewReSelect0();
                        return;
                    }
                    else { MessageBox.Show("songStyle, bibleStyle 은 삭제할수 없습니다."); return; }
                }
            }
        }
        /// <summary>
        /// The dialog raises applyStringByDialogEvent with the entered text, which addPptStyle
        /// receives.
        /// </summary>
        private void addPptStyleBtn_Click(object sender, RoutedEventArgs e)
        {
            InputTextWindow ips = new InputTextWindow();
            ips.applyStringByDialogEvent += addPptStyle;
            ips.ShowDialog();

        }
        /// <summary>
        /// The new style copies the current working values under the new name and is only added in
        /// memory; it is written out the next time styles are saved. A duplicate name is accepted,
        /// and lookups by name then find the earlier entry first.
        /// </summary>
        void addPptStyle(string str)
        {
            pptStyle nP = new pptStyle();
            copyPptStyle(nP, this.curPptStyleData);
            nP.name = str;
            pptStyleData.Add(nP);
            pptStyleListView.ItemsSource = null;
            pptStyleListView.ItemsSource = pptStyleData;
        }
        #endregion

        /// <summary>
        /// Clears the verse and page lists first, so no lines from the previous book stay visible,
        /// then shows the new book's pages.
        /// </summary>
        private void bibleBookListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bibleLineListBox.ItemsSource = null;
            biblePageListView.ItemsSource = null;
            if (true)
            {
                bibleBook selectedData = (bibleBook)(bibleBookListView.SelectedItem);
                biblePageListView.ItemsSource = selectedData.pageList;
            }
        }

        /// <summary>
        /// A null page selection, which rebinding the page list can cause, leaves the verse list
        /// empty.
        /// </summary>
        private void biblePageListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bibleLineListBox.ItemsSource = null;

            biblePage selectedData = (biblePage)(biblePageListView.SelectedItem);

            if (selectedData == null) return;

            bibleLineListBox.ItemsSource = selectedData.lineList;
            
        }

        /// <summary>
        /// Rebinding the style list clears its selection and passes null here, and that case is
        /// ignored so the working style stays as it is.
        /// </summary>
        private void pptStyleListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            pptStyle selectedData = (pptStyle)(pptStyleListView.SelectedItem);
            if (selectedData == null) return;
            this.selectStyleChanged(selectedData);

            //미리보기 창의 스타일 구성
        }

        /// <summary>
        /// Only the font name from the WinForms dialog is used; the size and style chosen there are
        /// ignored.
        /// </summary>
        private void selectFontBtn_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FontDialog fd = new System.Windows.Forms.FontDialog();
            if (fd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                String fName = fd.Font.Name;
                textFontFamilyChange(fName);
            }
        }

        /// <summary>
        /// The four default tab style names cannot be renamed here.
        /// </summary>
        private void chageStyleNameBtn_Click(object sender, RoutedEventArgs e)
        {
            if (curPptStyleData.name == "praiseStyle" || 
                curPptStyleData.name == "hymnStyle"||
                curPptStyleData.name == "bibleStyle"||
                curPptStyleData.name == "versicleStyle")
            {
                MessageBox.Show("praiseStyle, hymnStyle, bibleStyle, versicleStyle 은 이름을 변경할수 없습니다.");
                return;
            }
            InputTextWindow ips = new InputTextWindow();
            ips.applyStringByDialogEvent += changeStyleName;
            ips.ShowDialog();

        }

        /// <summary>
        /// Renames every entry that matches the current name, duplicates included, and then the
        /// working copy. The per-tab style names are left as they were, so a tab still holding the
        /// old name finds no match in reSelectStyle and keeps whatever style is current.
        /// </summary>
        void changeStyleName(string name)
        {
            foreach (pptStyle data in pptStyleData)
            {
                if (data.name == curPptStyleData.name)
                {
                    data.name = name;
                }
            }
            curPptStyleData.name = name;

            pptStyleNameTbk.Text = name;
            pptStyleListView.ItemsSource = null;
            pptStyleListView.ItemsSource = pptStyleData;
        }


        /// <summary>
        /// Reverses colorToInt: on a little-endian machine, BitConverter puts the low byte first,
        /// so 33023 gives bytes 255, 128, 0, read as R, G, B with full alpha.
        /// </summary>
        System.Windows.Media.Brush getBrushFromIntColor(int iC)
        {
            byte[] bytes;
            bytes = BitConverter.GetBytes(iC);
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, bytes[0], bytes[1], bytes[2]));

        }

        /// <summary>
        /// Same decoding as getBrushFromIntColor, returning the Color itself for the shadow effect.
        /// </summary>
        Color getColorFromIntColor(int iC)
        {
            byte[] bytes;
            bytes = BitConverter.GetBytes(iC);
            return System.Windows.Media.Color.FromArgb(255, bytes[0], bytes[1], bytes[2]);

        }

        /// <summary>
        /// Chooses what to generate from the selected tab. The praise tab uses the preview text,
        /// the Bible tab uses the selected lines sorted by verse number, and the versicle tab uses
        /// the selected object; on any other tab, nothing happens.
        /// </summary>
        private void GoGenPPT_Click(object sender, RoutedEventArgs e)
        {
            //각 탭마다 PPT 만드는 기능을 적용함
            if (TabPraise.IsSelected == true)
            {
                _pptCtl.generateSongPPT(PraisePreviewTextTbx.Text, curPptStyleData);
            }
            else if (TabBible.IsSelected == true)
            {
                mouseSelectedLine.Clear();
                foreach (bibleLine data in bibleLineListBox.SelectedItems) mouseSelectedLine.Add(data);
                if (mouseSelectedLine.Count == 0) return;
                mouseSelectedLine.Sort((A, B) => { return A.num.CompareTo(B.num); });
                _pptCtl.generateBiblePPT(mouseSelectedLine, curPptStyleData);
            }
            else if (TabVersicle.IsSelected == true)
            {
                if (versicleListBox.SelectedItem == null) return;
                _pptCtl.generateVersiclePPT((versicle)versicleListBox.SelectedItem, curPptStyleData);
            }
        }

        /// <summary>
        /// ContainerFromIndex returns null until the ListView has created its containers, and in
        /// that case nothing is selected.
        /// </summary>
        void pptStyleViewReSelect0()
        {
            ListViewItem item = (ListViewItem)pptStyleListView.ItemContainerGenerator.ContainerFromIndex(0);
            if (item != null)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Each tab change reapplies that tab's remembered style to the working style and the
        /// preview.
        /// </summary>
        private void dataTabCtl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            reSelectStyle();
        }

        /// <summary>
        /// Maps the tab's header text to that tab's stored style name and applies the first style
        /// with that name. If none matches, the working style is left unchanged. The header text
        /// must equal one of the five case labels for a tab to change the style.
        /// </summary>
        void reSelectStyle()
        {
            TabItem curTabItem = (TabItem)dataTabCtl.SelectedItem;
            if (curTabItem == null) return;
            // Guards against calls made before the style list exists, such as a tab selection
            // raised before the constructor has created the lists.
            if (this.pptStyleData == null) return;

            switch (curTabItem.Header.ToString())
            {
                case "찬양":
                    foreach (pptStyle data in pptStyleData)
                    {
                        if (data.name == this.tabPraise_StyleName)
                        {
                            this.selectStyleChanged(data);
                            return;
                        }
                    }
                    break;
                case "찬송가":
                    foreach (pptStyle data in pptStyleData)
                    {
                        if (data.name == this.tabHymns_StyleName)
                        {
                            this.selectStyleChanged(data);
                            return;
                        }
                    }
                    break;
                case "콘티만들기":
                    foreach (pptStyle data in pptStyleData)
                    {
                        if (data.name == this.tabConti_StyleName)
                        {
                            this.selectStyleChanged(data);
                            return;
                        }
                    }
                    break;
                case "성경":
                    foreach (pptStyle data in pptStyleData)
                    {
                        if (data.name == this.tabBible_StyleName)
                        {
                            this.selectStyleChanged(data);
                            return;
                        }
                    }
                    break;
                case "교독문":
                    foreach (pptStyle data in pptStyleData)
                    {
                        if (data.name == this.tabVersicle_StyleName)
                        {
                            this.selectStyleChanged(data);
                            return;
                        }
                    }
                    break;
            }

            return;
        }
    }
}
