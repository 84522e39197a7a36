/*
 * Drives the poker client end to end through scripted steps against a ServerStandIn and checks the
 * text dumps of its screens: the club home list, club creation and search, joining, leaving,
 * member handling, club settings, disbanding, and the making of sit-and-gos and MTTs. Each
 * StartRun.Run call plays a list of "verb target args" steps for the account kept in one data
 * directory, and returns the dumps of its "screen" steps as one string, which the tests split into
 * screens. Then, Keys and Num build the step lists, and the two club helpers put a new club in
 * front of a test's own steps. Several tests run more than one session on the same server, so the
 * server's state carries from run to run and the order of the runs matters. A data directory used
 * again logs in as the same account.
 */
using Xunit;

namespace Tests
{
    public class ClubsTests
    {
        /// <summary>
        /// The opening of every guest session: a wait, the guest login button, and a wait before
        /// the test's own steps. Then puts these in front of each step list.
        /// </summary>
        private static readonly string[] GuestLobby = { "wait 8", "click _guest_login_button", "wait 6" };

        /// <summary>
        /// Copies GuestLobby and then more into one new array, leaving GuestLobby unchanged for the
        /// next call. Then("screen") gives four steps, the three login steps followed by "screen";
        /// with no arguments it gives the login alone.
        /// </summary>
        private static string[] Then(params string[] more)
        {
            var all = new string[GuestLobby.Length + more.Length];
            GuestLobby.CopyTo(all, 0);
            more.CopyTo(all, GuestLobby.Length);
            return all;
        }

        [Fact]
        public void HomeListShowsTheClubsOfTheAccountAndTheBanners()
        {
            using var server = new ServerStandIn();
            // There is only one "screen" step, so the returned text is that single dump and needs
            // no split.
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then("screen"));
            Assert.Contains("_text \"Stand-in Club\"", screen);
            Assert.Contains("_club_id_text \"ID: 101001\"", screen);
            // the url, shop and tour banners, each one a page that reacts to a tap
            Assert.Equal(3, screen.Split("Home_Club_Banner_Scroll_Item(Clone) [button]").Length - 1);
        }

        [Fact]
        public void CreatingAClubShowsItInTheHomeListAndATakenNameIsRefused()
        {
            using var server = new ServerStandIn();
            // the club's logo is a picture picked from the device's gallery: it is uploaded (/image p=1) with the creation
            var dir = StartRun.NewDataDir();
            // The "file-dialog" folder is made in the run's data directory and logo.png written
            // into it before the run, so the create popup's gallery button has a picture to pick.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "file-dialog"));
            // Convert.FromBase64String turns the literal back into bytes, which are written to the
            // file as they are.
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, "file-dialog", "logo.png"), System.Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
            var screen = StartRun.Run(server, dir, Then(
                "click Create_Club_Button", "wait 2", "click _gallery_btn", "wait 3",
                "type _club_name_input_field Stand-in Club", "click _change_btn", "wait 0.5", "screen",
                "type _club_name_input_field My Club", "click _change_btn", "wait 3", "screen",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Close_Button", "wait 1",
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Second Club", "click _change_btn", "wait 3", "screen"));
            // a second own club (its creation's step 2): the completion popup shows it, the create popup is closed
            var parts = screen.Split("--\n");
            // The text ends with a separator after the last dump, so the final element of the
            // split is what follows it and the last screen is the one before. With three dumps
            // there are four elements, and this is the third.
            var second = parts[parts.Length - 2];
            Assert.Contains("_club_name_text \"Second Club\"", second);
            Assert.DoesNotContain("W_Create_Club_New", second);
            // After the gallery pick, the first logo slot, Logo0, is marked Selected.
            Assert.Matches(@"Logo0 \[button\]\s+Image\s+Selected", screen);
            // The upload is logged as a successful post whose path ends in /club/, then 100001, a
            // 1, a run of digits and .png.jpg. The digits vary from run to run, so the pattern
            // takes any.
            Assert.Matches(@"AkamaiImage/Post Succeeded .*/club/100001_1_\d+\.png\.jpg", screen);
            Assert.Contains("This club name is already in use.", screen);
            Assert.Contains("_club_name_text \"My Club\"", screen);
            Assert.Contains("_club_id_text \"(ID : 101002)\"", screen);
            Assert.Contains("_club_id_text \"ID: 101002\"", screen);
        }

        /// <summary>
        /// Turns a digit string into one "click Key&lt;digit&gt;" step per character, in order:
        /// "101001" becomes Key1, Key0, Key1, Key0, Key0, Key1. An empty string gives an empty
        /// array. Num builds the same for the other pad.
        /// </summary>
        private static string[] Keys(string digits)
        {
            var all = new string[digits.Length];
            for (int i = 0; i < digits.Length; i++) all[i] = "click Key" + digits[i];
            return all;
        }

        [Fact]
        public void SearchingAClubIdOnTheKeypadFindsItAndSendsAJoinRequestAndTheOwnClubIsRefused()
        {
            using var server = new ServerStandIn();
            // A first session, with its own data directory and so its own account, makes "Other
            // Club", which gets ID 101002 and is owned by another player than the one searching
            // below. Its returned text is not kept.
            StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Other Club", "click _change_btn", "wait 3"));
            var steps = new System.Collections.Generic.List<string>(Then("click Search_Club_Button", "wait 2"));
            steps.AddRange(Keys("101001"));
            steps.AddRange(new[] { "click _search_club_btn", "wait 2", "screen" });
            // 101003 is typed, its last digit taken back with the pad's back button and 2 put in
            // its place, so the next search finds 101002. A 1 typed into the referrer field and
            // then cleared checks that an emptied optional field leaves the search button on.
            steps.AddRange(Keys("101003"));
            steps.AddRange(new[] { "click _keypad/_back_pad_button", "click Key2",
                "click Referrer_ID_Field", "click Key1", "click _clear_referrer_id_obj", "screen", "click _search_club_btn", "wait 2", "screen",
                "click buttonJoinObj", "wait 2", "screen" });
            // Split on "\nRumManager", the first element is the text before the first dump, so
            // element 2 is the second dump, taken after the referrer field was cleared.
            var screen = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray());
            // the optional referrer field cleared, the search of the complete club ID stays on
            Assert.Contains("_search_club_btn [button]", screen.Split("\nRumManager")[2]);
            Assert.Contains("You are already a member of this club.", screen);
            Assert.Contains("_club_name_text \"Other Club\"", screen);
            // The second search finds Other Club, and its join button ends with the request
            // message below.
            Assert.Contains("_club_no_club_id_text \"101002\"", screen);
            Assert.Contains("Your request has been sent.", screen);
        }

        [Fact]
        public void EnteringAClubOpensItsLobbyWithTheClubAndItsGameRows()
        {
            using var server = new ServerStandIn();
            // Seven dumps follow: the club as entered; running tables only; the MTT tab; back on
            // all games with the running switch off again; the second stake picked in the filter;
            // the PLO tab's filter; and the MTT tab with freeroll picked.
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then("click Enter_Club_Button", "wait 4", "screen",
                "toggle _running_table_toggle", "wait 2", "screen", "click _tabs/_mtt", "wait 3", "screen",
                "click _tabs/_all", "wait 3", "toggle _running_table_toggle", "wait 3", "screen",
                "click _off_button_obj", "wait 3", "click _stake2/_all_range_off_button", "wait 3", "screen",
                "click _tabs/_plo", "wait 3", "click _plo_filter/_off_button_obj", "wait 2", "screen",
                "click _tabs/_mtt", "wait 3", "click _mtt_filter/_off_button_obj", "wait 2", "click _freeroll_off_button", "wait 3", "screen"));
            var parts = screen.Split("--\n");
            // The first dump is kept in screen for the checks of the view, and the later ones are
            // read from parts by index.
            screen = parts[0];
            // the view sits in the lobby layout's club view, the club header first, then a row per game
            var view = screen.Substring(screen.IndexOf("    ClubView\n      Lobby_Club_View(Clone)"));
            // Cutting the text at the club view keeps rows of other panels in the dump out of the
            // checks below.
            Assert.Contains("_club_name_text \"Stand-in Club\"", view);
            Assert.Contains("Lobby_Club_Game_List_filter_Item(Clone)", view);
            Assert.Contains("_game_title_text \"NLH 1/2\"", view);
            Assert.Contains("_game_title_text \"NLH 5/10\"", view);
            // the first row showing a lock is the private table's
            var lines = view.Split('\n');
            // FindIndex gives the first line that is exactly the lock marker once trimmed. The
            // slice above it stops just before that line, and FindLast on it gives the nearest
            // title above, that of the row the lock belongs to, which must be "Private 1/2".
            var locked = System.Array.FindIndex(lines, l => l.Trim() == "_private_game_yn");
            Assert.Contains("\"Private 1/2\"", System.Array.FindLast(lines[..locked], l => l.Contains("_game_title_text")));
            Assert.DoesNotContain("_parent", view);
            // running tables only: the empty ring tables go, the MTT stays; the MTT tab lists the MTT alone
            Assert.DoesNotContain("_game_title_text \"NLH 1/2\"", parts[1]);
            Assert.Contains("_label \"Stand-in Club MTT\"", parts[1]);
            // On the MTT tab the MTT filter takes the ring filter's place: its off button followed
            // by the running-MTT switch.
            Assert.Matches(@"_mtt_filter\s+_off_button_obj \[button\]\s+_running_mtt_toggle", parts[2]);
            Assert.DoesNotContain("_game_title_text \"NLH", parts[2]);
            Assert.Contains("_label \"Stand-in Club MTT\"", parts[2]);
            // back on all games, the rows reused for ring tables show no tournament texts
            Assert.Contains("_game_title_text \"NLH 1/2\"", parts[3]);
            // Exactly one row carries the MTT's label after the switch back, so no ring row kept a
            // tournament label from an earlier use.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(parts[3], "_label \"Stand-in Club MTT\""));
            // the filter button opens the stakes of the club's ring tables; the second picked, the list holds its tables alone
            Assert.Matches(@"_stake1\s+_all_range_off_button \[button\]\s+Text ""1/2""\s+_stake2\s+_all_range_on_button \[button\]\s+Text ""5/10""", parts[4]);
            // With the second stake picked, only the 5/10 table is left: the 1/2 table and the
            // private 1/2 table both go.
            Assert.Contains("_game_title_text \"NLH 5/10\"", parts[4]);
            Assert.DoesNotContain("_game_title_text \"NLH 1/2", parts[4]);
            Assert.DoesNotContain("_game_title_text \"Private 1/2\"", parts[4]);
            // the PLO filter lists the stakes of PLO tables alone (the club has none); freeroll picked, the 1.00 MTT goes
            Assert.Matches(@"_plo_filter_scroll\s+Viewport\s+Content\s+_close_button", parts[5]);
            Assert.Contains("_freeroll_on_button", parts[6]);
            Assert.DoesNotContain("_label \"Stand-in Club MTT\"", parts[6]);
        }

        // a new account makes "Other Club" (ID 101002), then leaves the stand-in club, so its own club is the one to enter
        private static string[] CreateOtherClubAndLeaveTheStandInClub(params string[] more)
        {
            var steps = new System.Collections.Generic.List<string>(Then(
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Other Club", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Close_Button", "wait 1",
                "click Enter_Club_Button", "wait 3", "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2",
                "click _leaveClubButton", "wait 2"));
            // more goes after the leave button, so a caller passes the ID digits through Num and
            // then adds the ok step itself.
            steps.AddRange(more);
            return steps.ToArray();
        }

        /// <summary>
        /// Like Keys, but one "click _num&lt;digit&gt;" step per character for the number pad of
        /// the leave and disband confirmations; "101002" gives _num1, _num0, _num1, _num0, _num0,
        /// _num2.
        /// </summary>
        private static string[] Num(string digits)
        {
            var all = new string[digits.Length];
            for (int i = 0; i < digits.Length; i++) all[i] = "click _num" + digits[i];
            return all;
        }

        [Fact]
        public void LeavingAClubTakesItsIdAndAWrongIdIsRefused()
        {
            using var server = new ServerStandIn();
            var steps = new System.Collections.Generic.List<string>(CreateOtherClubAndLeaveTheStandInClub(Num("101002")));
            steps.AddRange(new[] { "click _ok_button", "wait 2", "screen", "click _clear_button" });
            steps.AddRange(Num("101001"));
            steps.AddRange(new[] { "click _ok_button", "wait 3", "screen" });
            // Two dumps give three elements, the first of them the text before any dump.
            var parts = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray()).Split("\nRumManager");
            Assert.Equal(3, parts.Length);
            Assert.Contains("The club ID you entered is not correct.", parts[1]);
            Assert.Contains("_club_id_text \"ID: 101001\"", parts[1]);
            Assert.Contains("You have left the club.", parts[2]);
            // After leaving, only the own club 101002 is left on the home list.
            Assert.DoesNotContain("_club_id_text \"ID: 101001\"", parts[2]);
            Assert.Contains("_club_id_text \"ID: 101002\"", parts[2]);
        }

        [Fact]
        public void TheOwnerSeesAnApplicationApprovesItAndTheMemberListGrows()
        {
            using var server = new ServerStandIn();
            string owner = StartRun.NewDataDir();
            var steps = new System.Collections.Generic.List<string>(CreateOtherClubAndLeaveTheStandInClub(Num("101001")));
            steps.AddRange(new[] { "click _ok_button", "wait 3" });
            // This session has to end before the applicant's, since the applicant searches for the
            // club it makes. Each Run call is made one after another on this thread.
            StartRun.Run(server, owner, steps.ToArray());
            steps = new System.Collections.Generic.List<string>(Then("click Search_Club_Button", "wait 2"));
            steps.AddRange(Keys("101002"));
            steps.AddRange(new[] { "click _search_club_btn", "wait 2", "click buttonJoinObj", "wait 2" });
            // A second new guest, Player100002, finds 101002 and asks to join. Auto-approval is
            // still off, so the application waits for the owner.
            StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray());
            // The owner comes back in a third session, enters the club and opens the members page.
            // It takes the application tab before and after approving, then turns auto-approval on
            // and goes to the member tab.
            var parts = StartRun.Run(server, owner, "wait 10", "click Enter_Club_Button", "wait 3", "click _member_button", "wait 3",
                "click _applicationTab", "wait 2", "screen", "click LobbyClubMemberListApplicationItem(Clone)/_approveButton", "wait 2", "screen",
                "click _autoApproveToggle", "wait 2", "screen", "click _memberTab", "wait 2", "screen").Split("\nRumManager");
            // There are four dumps, after the text before them: the application, its approval, the
            // auto-approve switch turned on with no applications left, and the member list of two.
            Assert.Equal(5, parts.Length);
            Assert.Contains("_userMessage \"Hello, I am Player100002. Please let me join your club.\"", parts[1]);
            Assert.Contains("_userName \"Player100002\"", parts[1]);
            Assert.Contains("_off_obj", parts[1]);
            Assert.Contains("_infoText \"The application has been approved.\"", parts[2]);
            Assert.DoesNotContain("_userName", parts[3]);
            Assert.Contains("_on_obj", parts[3]);
            Assert.Contains("_totalMemberText \"Total Members <color=#FFFFFF>2</color>\"", parts[4]);
            Assert.Contains("_nickNameText \"Player100002\"", parts[4]);
        }

        [Fact]
        public void TheOwnerKeepsAnAliasAndANoteOnAnAutoApprovedMemberAndRemovesIt()
        {
            using var server = new ServerStandIn();
            string owner = StartRun.NewDataDir();
            var steps = new System.Collections.Generic.List<string>(CreateOtherClubAndLeaveTheStandInClub(Num("101001")));
            // This time the owner turns auto-approval on before anyone asks, so the applicant
            // below joins at once.
            steps.AddRange(new[] { "click _ok_button", "wait 3", "click Enter_Club_Button", "wait 3", "click _member_button", "wait 3",
                "click _applicationTab", "wait 2", "click _autoApproveToggle", "wait 2" });
            StartRun.Run(server, owner, steps.ToArray());
            steps = new System.Collections.Generic.List<string>(Then("click Search_Club_Button", "wait 2"));
            steps.AddRange(Keys("101002"));
            steps.AddRange(new[] { "click _search_club_btn", "wait 2", "click buttonJoinObj", "wait 2", "screen" });
            var joined = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray());
            // With auto-approval on, the join button brings the welcome and not the request
            // message.
            Assert.Contains("_auth_message_title_text \"Welcome to the club!\"", joined);
            // The owner finds the member by name, opens the detail, types an alias and a note,
            // then closes the detail and opens it again. The second dump shows both kept, and the
            // third follows the removal.
            var parts = StartRun.Run(server, owner, "wait 10", "click Enter_Club_Button", "wait 3", "click _member_button", "wait 3",
                "type _searchInput Player100002", "wait 2", "click _detailButton", "wait 3", "screen",
                "type _aliasInputField Bob", "type _noteInputField Plays late", "wait 1",
                "click popup_instantiate_fullscreen_Club_Member_Detail(Clone)/_closeButton", "wait 2",
                "click _detailButton", "wait 3", "screen",
                "click _removalButton", "wait 2", "click popup_instantiate_layer_Member_Removal(Clone)/_removalButton", "wait 3", "screen").Split("\nRumManager");
            Assert.Equal(4, parts.Length);
            Assert.Contains("_playerNicknameText \"Player100002\"", parts[1]);
            Assert.Contains("_aliasInputField [input \"\"]", parts[1]);
            // The last login shows as a date: a year that starts with 20, followed by a hyphen.
            Assert.Matches(@"_playerLastLoginText ""20\d\d-", parts[1]);
            Assert.Contains("_aliasInputField [input \"Bob\"]", parts[2]);
            Assert.Contains("_noteInputField [input \"Plays late\"]", parts[2]);
            Assert.Contains("The member has been removed from the club.", parts[3]);
            Assert.DoesNotContain("Club_Member_Detail(Clone)", parts[3]);
            Assert.Contains("_totalMemberText \"Total Members <color=#FFFFFF>0</color>\"", parts[3]);
        }

        [Fact]
        public void AFullTablesDetailsOpenTheWaitListAndTheFirstInLineIsSeatedWhenASeatFrees()
        {
            // The two sessions run at once on one server, the seated guest in a task and the
            // waiting guest on this thread.
            using var server = new ServerStandIn();
            // one guest sits at the heads-up table (the 4th row), the house player takes the other seat, and leaves about 50 s in
            var seated = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Enter_Club_Button", "wait 4", "click _enter_button#4", "wait 4",
                "click Seat0/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 24",
                "click table0/_leaveButton", "wait 1", "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 3")));
            // The waiting guest enters the club at about 14 s and waits 18 s. By then the heads-up
            // table is full. It joins the wait list at about 34 s, cancels, and joins again at
            // about 38 s. The last wait of 20 s runs past the seat freed at about 50 s, so the
            // final dump comes at about 58 s.
            var parts = StartRun.Run(server, StartRun.NewDataDir(), Then("click Enter_Club_Button", "wait 18",
                "click Lobby_Club_Game_List_Item(Clone)#4", "wait 2", "click _join_waiting", "wait 2", "screen",
                "click _cancel_waiting", "wait 2", "screen", "click _join_waiting", "wait 20", "screen")).Split("\n--\n");
            // Waiting on the task lets the seated session end before the server is disposed. An
            // exception from that session comes out here, wrapped in an AggregateException.
            seated.Wait();
            // Three dumps give four elements: the wait list joined in first place, the wait
            // cancelled, and the seat taken.
            Assert.Equal(4, parts.Length);
            Assert.Contains("_cancel_waiting_text \"My position: 1st\"", parts[0]);
            Assert.Contains("_join_waiting [button]", parts[1]);
            Assert.DoesNotContain("_cancel_waiting [button]", parts[1]);
            // the freed seat calls the player to the table
            Assert.DoesNotContain("Lobby_Club_View(Clone)", parts[2]);
            // Without the club view and with HeadsUp in it, the last dump is the table's, so the
            // waiting guest was seated.
            Assert.Contains("HeadsUp", parts[2]);
        }

        // a new account makes "Other Club" (ID 101002), the second club of its home list, and enters it
        private static string[] InTheOwnClub(params string[] more)
        {
            var steps = new System.Collections.Generic.List<string>(Then(
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Other Club", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Close_Button", "wait 1",
                "click Enter_Club_Button#2", "wait 3"));
            // more runs inside the own club, with its admin and create buttons at hand.
            steps.AddRange(more);
            return steps.ToArray();
        }

        [Fact]
        public void TheOwnerRenamesTheClubAndEditsItsNoticePopupNoticeAndTimeZoneAndATakenNameIsRefused()
        {
            using var server = new ServerStandIn();
            string owner = StartRun.NewDataDir();
            var screen = StartRun.Run(server, owner, InTheOwnClub(
                "click _club_name_change_button_obj", "wait 2", "type _club_name_input_field Stand-in Club", "click _change_btn", "wait 2", "screen",
                "type _club_name_input_field Ace Club", "click Logos/Logo3", "click _change_btn", "wait 2",
                "type _club_message_input Games nightly", "wait 1", "screen",
                "click _admin_button", "wait 2", "click _popupNoticeButton", "wait 2", "type _noticeTitleText Tonight",
                "type _noticeContentText Final table at nine", "click _postBtn", "wait 2",
                "click _timeZoneButton", "wait 2", "click _originItem(Clone)/_button#30", "click _buttonConfirm", "wait 1", "screen",
                "click _popupNoticeButton", "wait 2", "screen",
                "click _postBtn", "wait 2", "click _popupNoticeButton", "wait 2", "screen"));
            Assert.Contains("This club name is already in use.", screen);
            Assert.Contains("_club_name_text \"Ace Club\"", screen);
            Assert.Contains("Your changes have been saved.", screen);
            Assert.Contains("_club_message_input [input \"Games nightly\"]", screen);
            // The picked zone reads UTC+09:00 both in the message and in _textTimeZone.
            Assert.Contains("The club's time zone is now UTC+09:00.", screen);
            Assert.Contains("_textTimeZone \"UTC+09:00\"", screen);
            // the popup notice opened again shows what was posted
            Assert.Contains("_noticeTitleText [input \"Tonight\"]", screen);
            Assert.Contains("_noticeContentText [input \"Final table at nine\"]", screen);
            // posted again as it was loaded, the notice keeps its end date (not a day later)
            var dates = System.Text.RegularExpressions.Regex.Matches(screen, "_noticeDateText \"[^\"]*\"");
            // dates[^2] is the date on the notice opened after the first post, and dates[^1] the
            // one after the unchanged second post. When they are equal, the second post did not
            // move the end date.
            Assert.Equal(dates[^2].Value, dates[^1].Value);
            // entering the club later, the popup notice opens
            screen = StartRun.Run(server, owner, "wait 10", "click Enter_Club_Button#2", "wait 5", "screen");
            Assert.Matches(@"popup_instantiate_layer_PopupNotice\(Clone\)\s+_titleText ""Tonight""\s+_contentText ""Final table at nine""", screen);
        }

        [Fact]
        public void TheOwnerDisbandsTheClubByItsIdAndAWrongIdIsRefused()
        {
            using var server = new ServerStandIn();
            var steps = new System.Collections.Generic.List<string>(InTheOwnClub("click _admin_button", "wait 2", "click _disbandClubButton", "wait 2"));
            steps.AddRange(Num("101001"));
            steps.AddRange(new[] { "click _ok_button", "wait 2", "screen", "click _clear_button" });
            steps.AddRange(Num("101002"));
            steps.AddRange(new[] { "click _ok_button", "wait 3", "screen" });
            var screen = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray());
            // Everything from the last "\nPopupManager" on is taken as the final state, so the
            // club view and the disbanded ID are checked there and not in earlier dumps.
            var last = screen.Substring(screen.LastIndexOf("\nPopupManager"));
            Assert.Contains("The club ID you entered is not correct.", screen);
            Assert.Contains("The club has been disbanded.", screen);
            Assert.DoesNotContain("Lobby_Club_View(Clone)", last);
            Assert.DoesNotContain("_club_id_text \"ID: 101002\"", last);
            Assert.Contains("_club_id_text \"ID: 101001\"", last);
        }

        [Fact]
        public void TheOwnerCreatesSitAndGosAndAnMttNewAndFromSavedTemplatesDeletesATemplateAndAShortNameIsRefused()
        {
            using var server = new ServerStandIn();
            // Friday SNG is made once its one-letter name "F" has been refused, keeping the buy-in
            // of 20 typed with it. Sunday SNG, with a total of 50 and a fee of 5, is saved as a
            // template and made from it, and the template is then deleted. Big MTT is saved as a
            // template and made from it with a registration time set. Nine dumps follow these
            // steps in order.
            var screen = StartRun.Run(server, StartRun.NewDataDir(), InTheOwnClub(
                "click _club_create_game_button_obj", "wait 2", "click _sng_button", "wait 2",
                "type _table_name_input_field F", "click _total_buy_in_textfield", "type _total_buy_in_inputfield 20", "click _create_game_button", "wait 1", "screen",
                "click _sng_panel/_payout_structure_guide_button", "wait 2", "toggle _navigator/_1", "wait 2", "screen", "toggle _navigator/_2", "wait 2", "screen",
                "click popup_instantiate_layout_SNG_PayOuts(Clone)/_closeButton", "wait 1",
                "type _table_name_input_field Friday SNG", "click _create_game_button", "wait 3",
                "click _club_create_game_button_obj", "wait 2", "click _sng_button", "wait 2",
                "type _table_name_input_field Sunday SNG", "click _total_buy_in_textfield", "type _total_buy_in_inputfield 50", "click _sng_panel/_fee_textfield", "type _sng_panel/_fee_inputfield 5",
                "click _save_templete_button", "wait 2",
                "screen", "click _mtt_select_toggle", "click start_create_button", "wait 3", "screen",
                "click _club_create_game_button_obj", "wait 2", "click _templete_tab", "wait 1", "click _tabs/_sng", "wait 2",
                "click _delete_button", "wait 1", "click _yes_button", "wait 2",
                "click _club_create_game_button_obj", "wait 2", "click _templete_tab", "wait 1", "click _tabs/_sng", "wait 2", "screen",
                "click popup_instantiate_fullscreen_CreateGame(Clone)/_closeButton", "wait 1",
                "click _club_create_game_button_obj", "wait 2", "click _mtt_button", "wait 2",
                "type _mtt_panel/_table_name_input_field Big MTT", "click _mtt_panel/_total_buy_in_textfield", "type _mtt_panel/_total_buy_in_inputfield 70",
                "click _mtt_panel/_fee_textfield", "type _mtt_panel/_fee_inputfield 6", "click _mtt_panel/_guarantee_on_toggle", "click _mtt_panel/_guarantee_text_field",
                "type _mtt_panel/_guarantee_input_field 200", "slide _mtt_panel/_late_registration_slider 4", "click _mtt_panel/_save_templete_button", "wait 2", "screen",
                "click _mtt_select_toggle", "click start_create_button", "wait 2", "click _time_toggles/_reg", "wait 1", "click _confirmButton", "wait 3", "screen",
                "click Lobby_Club_Game_List_Item(Clone)/_enter_button#3", "wait 3", "screen"));
            var parts = screen.Split("\n--\n");
            // Nine dumps make ten elements.
            Assert.Equal(10, parts.Length);
            Assert.Contains("The name must be 2 to 40 characters long.", parts[0]);
            // the payout guide: the second scheme pays two places of the 2 to 10 entries, the third three, each in its place
            Assert.Matches(@"popup_instantiate_layout_SNG_PayOuts\(Clone\)[\s\S]*?_range ""2 ~ 10""\s+_1st ""65%""\s+_2nd ""35%""", parts[1]);
            Assert.Matches(@"popup_instantiate_layout_SNG_PayOuts\(Clone\)[\s\S]*?_range ""2 ~ 10""\s+_1st ""40%""\s+_2nd ""30%""\s+_3rd ""30%""", parts[2]);
            // its three schemes are one group: picking the second turns the first off
            Assert.Matches(@"_navigator\s+_0 \[toggle off\]\s+_1 \[toggle on\]\s+_2 \[toggle off\]", parts[1]);
            // Dropping the two guide dumps shifts the rest down by two. Element 1 is the template
            // tab after saving, where Sunday's total of 50 less its fee of 5 reads "45 + 5".
            // Element 2 is the list, 3 the emptied template tab, 4 the MTT template, 5 the list
            // with the MTT, and 6 the MTT's information.
            parts = parts[2..];
            // the saved template is listed on the template tab, with its buy-in and fee
            Assert.Matches(@"_mtt_title_text ""Sunday SNG""\s+_mtt_blind_text ""45 \+ 5""", parts[1]);
            // both games join the club's list; the deleted template's tab is empty
            Assert.Contains("_label \"Friday SNG\"", parts[2]);
            Assert.Contains("_label \"Sunday SNG\"", parts[2]);
            // a sit-and-go starts when its seats fill: none of its players yet, it is registering
            Assert.Matches(@"_tour_state_text ""Registering""\s+_tourGameLabel\s+_image\s+_text ""SNG""\s+_satelliteText """"\s+_tour_state_bg_image\s+_tour_state_time_text ""0/9""\s+_tour_title_layout\s+_tour_title_text """"\s+_label ""Friday SNG""", parts[2]);
            // Friday SNG has no players, so no row of the list reads Running.
            Assert.DoesNotContain("_tour_state_text \"Running\"", parts[2]);
            Assert.Contains("_no_data_content_base", parts[3]);
            // The deleted template leaves the tab's no-data view and no template item.
            Assert.DoesNotContain("_goItem(Clone)", parts[3]);
            // an MTT saved as a template (its row: buy-in and fee, the guarantee as its prize) and made from it at the picked time
            // joins the list too, with the template's buy-in, fee, guarantee and late registration
            Assert.Matches(@"_mtt_title_text ""Big MTT""\s+_mtt_blind_text ""64 \+ 6""\s+_mtt_prize_obj\s+_mtt_prize_text ""200""", parts[4]);
            Assert.Contains("_label \"Big MTT\"", parts[5]);
            var mtt = parts[5].Substring(parts[5].IndexOf("_label \"Big MTT\""));
            // The MTT row's start time is filled in, from the time picked when the MTT was made
            // from its template.
            Assert.NotEqual("", System.Text.RegularExpressions.Regex.Match(mtt, "_tour_start_text \"([^\"]*)\"").Groups[1].Value);
            // only the MTT's row shows a player count (in its player block): the sit-and-gos' rows hide it with theirs
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(parts[5], "_go_tour_players\n *_tour_player_count"));
            // The first count finds the player count once inside a player block, and the second
            // finds it once in the whole dump, so no sit-and-go row shows one of its own.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(parts[5], "_tour_player_count"));
            Assert.Contains("_title_text \"Big MTT\"", parts[6]);
            // The total of 70 typed with a fee of 6 reads "64 + 6", so the template kept both.
            Assert.Contains("_valueText \"64 + 6\"", parts[6]);
            Assert.Contains("_prize_text \"200\"", parts[6]);
            // The late registration slider set to 4 reads 40 minutes here, as a setting of 5 reads
            // 50 in the next test.
            Assert.Contains("_valueText \"Late registration is open for 40 minutes after the start.\"", parts[6]);
            // and the template's least players (the form's 5)
            Assert.Matches(@"_itemMinMax\s+_valueText ""5 ~ ", parts[6]);
        }

        [Fact]
        public void TheOwnerPicksAnMttsStartTimeAndTheTimesAreRefusedUntilRegistrationIsSet()
        {
            using var server = new ServerStandIn();
            // The form takes a total of 50 with a fee of 4, a guarantee of 1000, late registration
            // at 5, and re-entry with its own total of 30 and fee of 5. Both guides are opened,
            // and between them the fourth blind structure and the second payout scheme are picked.
            // A start a day on is confirmed first with no registration time, then again once the
            // registration toggle is on and the date scrolled a day on.
            var parts = StartRun.Run(server, StartRun.NewDataDir(), InTheOwnClub(
                "click _club_create_game_button_obj", "wait 2", "click _mtt_button", "wait 2",
                "type _mtt_panel/_table_name_input_field Big MTT",
                "click _mtt_panel/_total_buy_in_textfield", "type _mtt_panel/_total_buy_in_inputfield 50", "click _mtt_panel/_fee_textfield", "type _mtt_panel/_fee_inputfield 4",
                "click _mtt_panel/_guarantee_on_toggle", "click _mtt_panel/_guarantee_text_field", "type _mtt_panel/_guarantee_input_field 1000",
                "slide _mtt_panel/_late_registration_slider 5", "click _mtt_panel/_reentry_on_toggle", "click _mtt_panel/_reentry_diffenrent_buyin_off_toggle",
                "click _mtt_panel/_reentry/_0/_total_field", "type _mtt_panel/_reentry/_0/_total_input 30",
                "click _mtt_panel/_reentry/_0/_fee_field", "type _mtt_panel/_reentry/_0/_fee_input 5",
                "click _mtt_panel/_blind_structure_guide_button", "wait 2", "screen", "click popup_instantiate_layout_MTT_Blinds(Clone)/_closeButton", "wait 1",
                "toggle _mtt_panel/_blind/_3", "toggle _mtt_panel/_payout/_1", "wait 1",
                "click _mtt_panel/_payout_structure_guide_button", "wait 2", "screen", "click popup_instantiate_layout_MTT_PayOuts(Clone)/_closeButton", "wait 1",
                "click _mtt_panel/_start_time_text", "wait 2", "scroll _date/_view 1", "wait 1",
                "click _confirmButton", "wait 1", "screen",
                "click _time_toggles/_reg", "wait 1", "scroll _date/_view 1", "wait 1", "click _confirmButton", "wait 1", "screen",
                "click _mtt_panel/_create_game_button", "wait 3", "screen",
                "click _enter_button", "wait 3", "screen", "click tab_prizes", "wait 2", "click _btn_obj", "wait 3", "screen",
                "click popup_instantiate_layout_MTT_PayOuts(Clone)/_closeButton", "wait 1", "click _host_setting_btn", "wait 2", "screen")).Split("\n--\n");
            // Eight dumps make nine elements: the blind guide, the payout guide, the time refused,
            // the times set, the club list, the information, its payouts and the host settings.
            Assert.Equal(9, parts.Length);
            // the form keeps the typed buy-in, fee, guarantee and the first re-entry's own buy-in (30 less a fee of 5);
            // its guides open the blind levels and the payouts of the picked scheme (the second: 12%, five places of 10 to 49 entries)
            Assert.Contains("_fee_text \"4\"", parts[0]);
            Assert.Contains("_guarantee_text \"1,000\"", parts[0]);
            Assert.Contains("_buyin_text \"25\"", parts[0]);
            // The blind guide was opened before the fourth structure was toggled, so this dump
            // shows the structure the form had then.
            Assert.Matches(@"popup_instantiate_layout_MTT_Blinds\(Clone\)[\s\S]*?_level_text ""2""\s+_blind_text ""75/150""", parts[0]);
            Assert.Matches(@"popup_instantiate_layout_MTT_PayOuts\(Clone\)[\s\S]*?_entries_text ""10~49""\s+_place_paid_text ""5""[\s\S]*?_prize_text ""100%""", parts[1]);
            Assert.Matches(@"_payout\s+_0 \[toggle off\]\s+_1 \[toggle on\]\s+_2 \[toggle off\]", parts[1]);
            // the blind structure picked (the fourth: hyper turbo) is the form's
            Assert.Contains("_blind_structure_text \"Hyper turbo\"", parts[1]);
            // the information gives them back; its prize tab lists the guarantee as the first place's prize and
            // its payout button opens the payouts of the scheme picked
            Assert.Contains("_prize_text \"1,000\"", parts[5]);
            Assert.Matches(@"_rank_text ""1""\s+_prize_text ""1,000""", parts[6]);
            // A total of 50 with a fee of 4 reads "46 + 4" in the information.
            Assert.Contains("_valueText \"46 + 4\"", parts[5]);
            Assert.Contains("_valueText \"Up to 3 re-entries: 1,000 chips for 30\"", parts[5]);
            Assert.Matches(@"_itemMinMax\s+_valueText ""5 ~ 1,000""", parts[5]);
            Assert.Contains("_valueText \"Late registration is open for 50 minutes after the start.\"", parts[5]);
            // until the registration start picked (tomorrow) it is announced, and its row counts down to it
            Assert.Matches(@"_state_text ""Announced""[\s\S]*?_time_head_text ""Registration opens in""", parts[5]);
            Assert.Contains("_regist_btn [button off]", parts[5]);
            // Element 4 is the list, whose row counts down in hours, minutes and seconds.
            Assert.Matches(@"_tour_state_text ""Announced""[\s\S]*?_tour_state_time_text ""Registration opens in \d+:\d\d:\d\d""", parts[4]);
            Assert.Matches(@"popup_instantiate_layout_MTT_PayOuts\(Clone\)[\s\S]*?_entries_text ""10~49""\s+_place_paid_text ""5""", parts[6]);
            // the host settings read the registration start the form set (its day and time)
            var reg = System.Text.RegularExpressions.Regex.Match(parts[3], "_reg_time_text \"[A-Z][a-z]{2} (\\d+), (\\d\\d:\\d\\d)\"");
            // The host settings must show a four-digit year and a month, the same day number (a
            // one-digit day with or without a leading zero), any weekday and the same time. The
            // doubled braces keep {4} and {2} as regex counts inside the interpolated string.
            Assert.Matches($"_reg_time_text \"\\d{{4}}-\\d\\d-0?{reg.Groups[1].Value} [A-Z][a-z]{{2}} {reg.Groups[2].Value}\"", parts[7]);
            // After the shift, element 0 is the time refused, 1 the form with the times set, and 2
            // the list with the new MTT.
            parts = parts[2..];
            // The first confirm carried a start date but no registration time and was refused.
            Assert.Contains("Please set the registration time.", parts[0]);
            // the picked start shows on the form and on the new tournament's row (the form closes once the MTT is made)
            var start = System.Text.RegularExpressions.Regex.Match(parts[1], "_start_time_text \"([^\"]+)\"").Groups[1].Value;
            // Once the times are accepted, the start field no longer holds its "Select a time"
            // text.
            Assert.NotEqual("Select a time", start);
            Assert.Contains("_tour_start_text \"" + start + "\"", parts[2]);
            // the club's games list its prize: the guarantee; its buy-in with the fee, its players the form's most
            Assert.Contains("_tour_prize_text \"1,000\"", parts[2]);
            // The buy-in of 46 and the fee of 4 list together as 50.
            Assert.Contains("_tour_buy_in_text \"50\"", parts[2]);
            Assert.Contains("_tour_player_count \"1,000\"", parts[2]);
            Assert.DoesNotContain("_mtt_panel", parts[2]);
        }

        // the MTT form's multi-day switch shows day 1 and the final day; a start is picked for each (the final day a
        // day on) and the event is made: the club's list shows its Day 1A flight and its Final Day, and the final
        // day's information opens a fifth tab, "Day 1 Flights", listing the Day 1A flight
        [Fact]
        public void TheOwnerMakesAMultiDayMttAndItsFinalDayListsItsDay1Flights()
        {
            using var server = new ServerStandIn();
            // The day 1 flight takes the picker's time as offered, and the final day's date is
            // scrolled one step on before the event is made. The second row of the list, the final
            // day, is then opened at its fifth tab.
            var parts = StartRun.Run(server, StartRun.NewDataDir(), InTheOwnClub(
                "click _club_create_game_button_obj", "wait 2", "click _mtt_button", "wait 2",
                "type _mtt_panel/_table_name_input_field Long Run", "click _mtt_panel/_multi_day/_off", "wait 2",
                "click _day1/_flight/_timeButton", "wait 2", "click _confirmButton", "wait 1",
                "click _day2/_flight/_timeButton", "wait 2", "scroll _date/_view 1", "wait 1", "click _confirmButton", "wait 1",
                "click _mtt_panel/_create_game_button", "wait 3", "screen",
                "click _enter_button#2", "wait 3", "click tab_satellite", "wait 3", "screen")).Split("\n--\n");
            // Two dumps give three elements.
            Assert.Equal(3, parts.Length);
            Assert.Matches(@"_label ""Long Run""[\s\S]*?_multiDayText ""Day 1A""[\s\S]*?_label ""Long Run""[\s\S]*?_multiDayText ""Final Day""", parts[0]);
            Assert.Contains("_satelliteOnTabText \"Day 1 Flights\"", parts[1]);
            var tab = parts[1].Substring(parts[1].IndexOf("Tournament_Information_SatellitePanel(Clone)"));
            // The tab text runs from the satellite panel up to the first _descText after it, so
            // only the tab's list is checked, and texts elsewhere in the dump don't count.
            tab = tab.Substring(0, tab.IndexOf("_descText"));
            Assert.Matches(@"^Tournament_Information_SatellitePanel\(Clone\)\s+_scroll\s+Viewport\s+Content\s+Lobby_Club_Game_List_Item\(Clone\)[\s\S]*?_multiDayText ""Day 1A""", tab);
            // The final day lists its flight and not itself.
            Assert.DoesNotContain("Final Day", tab);
        }
    }
}
