// Stands in for the PBX (SIP registrar and far ends) and the agent server (REST xcontact-rest, socket.io events at iourl).
'use strict';
const http = require('http'), dgram = require('dgram'), crypto = require('crypto'), fs = require('fs'), path = require('path');

// ---- configuração (Config.cfg) e dados (dados.json) ----
const cfg = {};
for (const l of fs.readFileSync(process.argv[2] || path.join(__dirname, '..', 'Config.cfg'), 'utf8').split(/\r?\n/)) {
    const m = l.match(/^\s*(\w+)\s*=\s*(.*?)\s*$/);
    if (m && !(m[1] in cfg)) cfg[m[1]] = m[2];
}
const HOST = '127.0.0.1', REALM = 'xcontact';
const portaDe = url => +new URL(url).port || 80;
const portaSip = +cfg.porta, portaRest = portaDe('http://' + cfg.servidor_api), portaIo = portaDe(cfg.iourl);
const dados = JSON.parse(fs.readFileSync(path.join(__dirname, 'dados.json'), 'utf8'));

const dois = n => String(n).padStart(2, '0');
const dataHora = d => `${d.getFullYear()}-${dois(d.getMonth() + 1)}-${dois(d.getDate())}T${dois(d.getHours())}:${dois(d.getMinutes())}:${dois(d.getSeconds())}`;
const duracao = ms => { const s = Math.max(0, Math.round(ms / 1000)); return `${dois(Math.floor(s / 3600))}:${dois(Math.floor(s / 60) % 60)}:${dois(s % 60)}`; };
const md5 = s => crypto.createHash('md5').update(s).digest('hex');
const hex = n => crypto.randomBytes(n).toString('hex');

// agendamentos: "em_minutos" a partir do início do servidor
for (const a of dados.agendamentos) { a.data_inicial = dataHora(new Date(Date.now() + a.em_minutos * 60000)); delete a.em_minutos; }
const filas = dados.filas;
for (const f of Object.values(filas)) f.membros = {}; // location -> {membername, pausa, motivo, status}
const registros = {};   // ramal "1001" -> contact uri
const chamadas = {};    // SIP Call-ID -> chamada em curso
const statusLigacoes = [];
let seq = 0;

const registro = [];
function log(txt) {
    const l = new Date().toTimeString().slice(0, 8) + ' ' + txt;
    registro.push(l);
    console.log(l);
}

const numeroDe = ramal => String(ramal || '').replace(/^SIP\//i, '');
const usuarioDoRamal = n => dados.usuarios.find(u => numeroDe(u.ramal) === numeroDe(n));
const erro = (codigo, msg) => ({ erro: codigo, msg });
const ok = { status: 'ok' };

// registro de ligação (histórico) pelo callid; criado se ainda não existir
function ligacao(callid) {
    let l = dados.ligacoes.find(l => l.callid === callid);
    if (!l) dados.ligacoes.push(l = { callid, classificacao: '', id_classificacao: 0, id_subclassificacao: 0, obs: '', protocolo: '' });
    return l;
}

// ---- REST /xcontact-rest ----
const rest = {
    'POST login': b => {
        const u = dados.usuarios.find(u => u.username === b.username);
        if (!u || u.password !== b.password) return erro('login', 'Usuário ou senha inválidos');
        return {
            id: u.id, fullname: u.fullname, ramal: u.ramal, senha_ramal: u.senha_ramal, modo: u.modo, status: 0,
            filas: u.filas.map(f => ({ fila: f.fila, ativada: f.ativada, aguardando: filas[f.fila].aguardando, completadas: filas[f.fila].atendidas, abandonadas: filas[f.fila].abandonadas }))
        };
    },
    'POST classificacoes_filas': b => Array.isArray(b.filas) ? dados.classificacoes.filter(c => b.filas.includes(c.fila)) : erro('parametro', 'filas não informadas'),
    'POST subclassificacoes_porcla': b => {
        const cla = dados.classificacoes.find(c => c.id == b.cla_id), subs = dados.subclassificacoes[b.cla_id];
        if (!cla || !subs) return erro('nao_encontrado', 'Nenhuma subclassificação para a classificação ' + b.cla_id);
        return subs.map(s => ({ id: s.id, fila: cla.fila, nome: s.nome }));
    },
    'POST agentes_status_filas': b => Array.isArray(b.filas) ? dados.pausas : erro('parametro', 'filas não informadas'),
    'POST agentes': b => {
        const u = dados.usuarios.find(u => u.id == b.agente_id), p = dados.pausas.find(p => p.id == b.status_id);
        if (!u) return erro('nao_encontrado', 'Agente ' + b.agente_id + ' não existe');
        if (!p) return erro('nao_encontrado', 'Status ' + b.status_id + ' não existe');
        log(`agente ${u.fullname} em pausa com motivo ${p.id} (${p.nome})`);
        return ok;
    },
    'POST agenteligacoes': b => {
        const n = numeroDe(b.agenteramalnumero || b.agenteramalterminal);
        if (!usuarioDoRamal(n)) return erro('nao_encontrado', 'Ramal ' + n + ' não existe');
        return dados.ligacoes.filter(l => l.ramal === n && l.calldate).sort((a, c) => a.calldate.localeCompare(c.calldate));
    },
    'GET agendamentos': (b, ramal) => usuarioDoRamal(ramal) ? dados.agendamentos.filter(a => a.ramal_agendador === ramal && !a.efetuado) : erro('nao_encontrado', 'Ramal ' + ramal + ' não existe'),
    'POST agendamento': b => {
        if (!b.id || !/^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$/.test(b.date)) return erro('parametro', 'id ou date inválidos');
        const a = { uid: String(b.id), data_inicial: b.date.replace(' ', 'T'), numero: b.numero, nome: b.nome, ramal_agendador: b.ramal_agendador, agente_agendador: b.agente_agendador, efetuado: !!b.efetuado };
        const i = dados.agendamentos.findIndex(x => x.uid === a.uid);
        if (i < 0) dados.agendamentos.push(a); else dados.agendamentos[i] = a;
        log(`agendamento ${a.uid} ${i < 0 ? 'criado' : 'alterado'}: ${a.data_inicial} ${a.numero} efetuado=${a.efetuado}`);
        return ok;
    },
    'DELETE agendamento': (b, uid) => {
        const i = dados.agendamentos.findIndex(a => a.uid === uid);
        if (i < 0) return erro('nao_encontrado', 'Agendamento ' + uid + ' não existe');
        dados.agendamentos.splice(i, 1);
        return ok;
    },
    'POST classificacao': b => {
        if (!b.uniqueid) return erro('parametro', 'uniqueid não informado');
        const c = dados.classificacoes.find(c => c.id == b.id_classificacao);
        if (b.id_classificacao && !c) return erro('nao_encontrado', 'Classificação ' + b.id_classificacao + ' não existe');
        Object.assign(ligacao(b.uniqueid), {
            classificacao: c ? c.nome : '', id_classificacao: b.id_classificacao || 0, id_subclassificacao: b.id_subclassificacao || 0,
            obs: b.obs || '', protocolo: b.protocolo || '', id_origem: b.id_origem, luc: b.luc
        });
        return ok;
    },
    'POST ligacao_status': b => {
        if (!b.callid) return erro('parametro', 'callid não informado');
        statusLigacoes.push(b);
        return ok;
    }
};

// ---- controle local do PABX: /pbx ----
const pbx = {
    'POST chamada': b => {
        const ramal = numeroDe(b.ramal) || Object.keys(registros)[0];
        if (!b.numero) return erro('parametro', 'numero não informado');
        if (!registros[ramal]) return erro('nao_registrado', `Ramal ${ramal || ''} não registrado`);
        if (b.fila && !filas[b.fila]) return erro('nao_encontrado', `Fila ${b.fila} não existe`);
        const numero = String(b.numero), nome = b.nome || '', id = hex(8) + '@' + HOST;
        const c = chamadas[id] = {
            id, uid: `${Math.floor(Date.now() / 1000)}.${++seq}`, ramal, numero, nome, fila: b.fila || '', sentido: 'Entrante', inicio: Date.now(),
            local: `"${nome}" <sip:${numero}@${HOST}>;tag=${hex(4)}`, remoto: `<sip:${ramal}@${HOST}>`, alvo: registros[ramal], cseq: 1, viaInvite: novaVia()
        };
        const campos = Object.entries(b.campos || {}).map(([k, v]) => [k, encodeURIComponent(v)]);
        pede(c, 'INVITE', {
            via: c.viaInvite, cseq: 1, corpo: sdp(''),
            cabs: [['Contact', `<sip:${numero}@${HOST}:${portaSip}>`], ['X-UNIQUE-ID', c.uid], ['X-Fila', c.fila], ...campos, ['Content-Type', 'application/sdp']]
        });
        if (c.fila) { filas[c.fila].aguardando++; avisaFilas([c.fila]); }
        emite('Newstate', { ramal, estado: 'Ringing', numero, nome });
        return { callid: c.uid };
    },
    'POST desligar': b => {
        const c = Object.values(chamadas).find(c => c.uid === b.callid || c.id === b.callid);
        if (!c) return erro('nao_encontrado', `Chamada ${b.callid} não existe`);
        if (c.atendida) { pede(c, 'BYE'); finaliza(c, 'outro lado desligou'); }
        else if (c.sentido === 'Entrante') pede(c, 'CANCEL', { via: c.viaInvite, cseq: 1 }); // termina com o 487 do ramal
        else { responde(c.req, c.rinfo, 603, { tag: c.tag }); finaliza(c, 'outro lado recusou'); }
        return ok;
    },
    'GET log': () => registro
};

const servidorRest = http.createServer((req, res) => {
    let corpo = '';
    req.on('data', d => corpo += d);
    req.on('end', () => {
        const url = new URL(req.url, 'http://' + HOST), [base, nome, ...resto] = url.pathname.split('/').filter(Boolean);
        const h = ({ 'xcontact-rest': rest, pbx }[base] || {})[req.method + ' ' + nome];
        let b, resp;
        try { b = corpo ? JSON.parse(corpo) : {}; } catch { b = null; }
        try {
            resp = !h ? erro('rota', 'Rota inexistente') : b && typeof b === 'object' ? h(b, decodeURIComponent(resto.join('/'))) : erro('json', 'Corpo JSON inválido');
        } catch (e) { resp = erro('interno', e.message); }
        const txt = JSON.stringify(resp);
        log(`REST ${req.method} ${url.pathname} ${corpo} -> ${txt.length > 200 ? txt.slice(0, 200) + '...' : txt}`);
        res.writeHead(h ? 200 : 404, { 'Content-Type': 'application/json; charset=utf-8' });
        res.end(txt);
    });
}).listen(portaRest, HOST);

// ---- eventos online (socket.io 2) ----
const servidorIo = http.createServer().listen(portaIo, HOST);
const io = require('socket.io')(servidorIo);
const nomesStatus = { 0: 'Desconhecido', 1: 'Disponivel', 2: 'Ocupado', 4: 'Invalido', 5: 'Indisponivel', 10: 'Em pausa' };

function emite(evento, obj, socket) {
    log(`IO -> ${evento} ${JSON.stringify(obj)}`);
    (socket || io).emit(evento, obj);
}
// 2 em ligação, 5 sem registro SIP, 10 em pausa, 1 disponível
function statusDe(loc, m) {
    const n = numeroDe(loc);
    return Object.values(chamadas).some(c => c.ramal === n && c.ocupa) ? 2 : !registros[n] ? 5 : m.pausa ? 10 : 1;
}
function membro(fila, loc) {
    const m = filas[fila].membros[loc];
    return { ramal: loc, fila, status: m.status, motivo: m.motivo, pausa: m.pausa, statusnome: nomesStatus[m.status] };
}
function filaStatus(nome) {
    const f = filas[nome];
    return { nome, aguardando: f.aguardando, atendidas: f.atendidas, abandonadas: f.abandonadas, agentes: Object.keys(f.membros).map(l => membro(nome, l)) };
}
function avisaFilas(nomes) { if (nomes.length) emite('FilasStatus', { Filas: nomes.map(filaStatus) }); }
function avisaStatus(n) { // mudança de estado do aparelho do ramal n
    const loc = 'SIP/' + n;
    for (const q in filas) {
        const m = filas[q].membros[loc];
        if (!m || statusDe(loc, m) === m.status) continue;
        m.status = statusDe(loc, m);
        emite('AgenteStatus', { agente: { ramal: loc, fila: q, status: m.status, motivo: m.motivo } });
    }
}
function adiciona(loc, membername, lista) {
    avisaFilas(lista.filter(q => {
        if (!filas[q] || filas[q].membros[loc]) return log(`fila ${q}: ${loc} não adicionado (fila inexistente ou já membro)`), false;
        const m = filas[q].membros[loc] = { membername, pausa: 0, motivo: '' };
        m.status = statusDe(loc, m);
        emite('AgenteAdicionado', { agente: membro(q, loc) });
        return true;
    }));
}
function remove(loc, lista) {
    avisaFilas(lista.filter(q => {
        if (!filas[q] || !filas[q].membros[loc]) return log(`fila ${q}: ${loc} não removido (não é membro)`), false;
        delete filas[q].membros[loc];
        emite('AgenteRemovido', { agente: { ramal: loc, fila: q } });
        return true;
    }));
}
function pausa(loc, p, motivo) {
    const feitas = Object.keys(filas).filter(q => {
        const m = filas[q].membros[loc];
        if (!m) return false;
        Object.assign(m, { pausa: p, motivo });
        m.status = statusDe(loc, m);
        emite('AgentePausa', { agente: { ramal: loc, fila: q, pausa: p, motivo } });
        return true;
    });
    if (!feitas.length) log(`${loc} não está em nenhuma fila`);
    avisaFilas(feitas);
}
const acoes = {
    QueueStatus: (d, s) => emite('FilasStatus', { Filas: Object.keys(filas).filter(q => !d.queue || q === d.queue).map(filaStatus) }, s),
    QueueAdd: d => adiciona(d.location, d.membername, [d.queue]),
    QueueAddMultiple: d => adiciona(d.location, d.membername, d.queue || []),
    QueueRemove: d => remove(d.location, [d.queue]),
    QueueRemoveMultiple: d => remove(d.location, d.queue || []),
    QueuePause: d => pausa(d.location, 1, d.reason || ''),
    QueueUnpause: d => pausa(d.location, 0, '')
};
io.on('connection', s => {
    log(`IO conectado ${s.id}`);
    s.on('disconnect', () => log(`IO desconectado ${s.id}`));
    s.on('acao', d => {
        if (typeof d === 'string') try { d = JSON.parse(d); } catch { }
        log(`IO <- acao ${JSON.stringify(d)}`);
        if (d && acoes[d.acao]) acoes[d.acao](d, s); else log('IO ação desconhecida');
    });
});

// ---- SIP sobre UDP ----
const frases = { 100: 'Trying', 180: 'Ringing', 200: 'OK', 202: 'Accepted', 401: 'Unauthorized', 403: 'Forbidden', 404: 'Not Found', 405: 'Method Not Allowed', 481: 'Call/Transaction Does Not Exist', 486: 'Busy Here', 487: 'Request Terminated', 603: 'Decline' };
const curtos = { i: 'call-id', f: 'from', t: 'to', v: 'via', m: 'contact', l: 'content-length', c: 'content-type' };
const sock = dgram.createSocket('udp4');
const hv = (m, k) => (m.h[k] || [])[0] || '';
const uriDe = h => (h.includes('<') ? h.slice(h.indexOf('<') + 1, h.indexOf('>')) : h.split(';')[0]).trim();
const usuarioDe = uri => (/sips?:([^@;>]+)@/.exec(uri) || [])[1] || '';
const destinoDe = uri => { const m = /sips?:(?:[^@]*@)?([^:;>?]+)(?::(\d+))?/.exec(uri); return [+(m[2] || 5060), m[1]]; };
const novaVia = () => `SIP/2.0/UDP ${HOST}:${portaSip};branch=z9hG4bK${hex(6)}`;

function analisa(txt) {
    const fim = txt.search(/\r?\n\r?\n/), linhas = txt.slice(0, fim < 0 ? txt.length : fim).split(/\r?\n/), h = {};
    for (const l of linhas.slice(1)) {
        const i = l.indexOf(':'), k = l.slice(0, i).trim().toLowerCase();
        if (i > 0) (h[curtos[k] || k] = h[curtos[k] || k] || []).push(l.slice(i + 1).trim());
    }
    const p = linhas[0].split(' '), corpo = fim < 0 ? '' : txt.slice(fim).replace(/^\r?\n\r?\n/, '');
    return p[0] === 'SIP/2.0' ? { inicio: linhas[0], codigo: +p[1], frase: p.slice(2).join(' '), h, corpo } : { inicio: linhas[0], metodo: p[0], uri: p[1], h, corpo };
}
function monta(inicio, cabs, corpo) {
    return [inicio, ...cabs.map(([k, v]) => `${k}: ${v}`), 'Content-Length: ' + Buffer.byteLength(corpo), '', corpo].join('\r\n');
}
function envia(txt, [porta, host]) {
    sock.send(txt, porta, host);
    log(`SIP -> ${host}:${porta} ${txt.slice(0, txt.indexOf('\r\n'))} (${/Call-ID: (.*)/.exec(txt)[1]})`);
}
function responde(req, rinfo, codigo, { tag = hex(4), cabs = [], corpo = '' } = {}) {
    let to = hv(req, 'to');
    if (codigo > 100 && !/;tag=/i.test(to)) to += ';tag=' + tag;
    envia(monta(`SIP/2.0 ${codigo} ${frases[codigo]}`, [...(req.h.via || []).map(v => ['Via', v]), ['From', hv(req, 'from')], ['To', to],
        ['Call-ID', hv(req, 'call-id')], ['CSeq', hv(req, 'cseq')], ...cabs], corpo), [rinfo.port, rinfo.address]);
}
// requisição do servidor dentro do diálogo da chamada c
function pede(c, metodo, { via = novaVia(), cseq = ++c.cseq, cabs = [], corpo = '' } = {}) {
    envia(monta(`${metodo} ${c.alvo} SIP/2.0`, [['Via', via], ['Max-Forwards', '70'], ['From', c.local], ['To', c.remoto], ['Call-ID', c.id], ['CSeq', `${cseq} ${metodo}`], ...cabs], corpo), destinoDe(c.alvo));
}
function sdp(oferta) {
    const modo = /a=sendonly/.test(oferta) ? 'recvonly' : /a=inactive/.test(oferta) ? 'inactive' : 'sendrecv';
    return ['v=0', `o=- ${portaSip} 1 IN IP4 ${HOST}`, 's=xcontact', `c=IN IP4 ${HOST}`, 't=0 0', `m=audio ${portaSip + 2} RTP/AVP 0 101`,
        'a=rtpmap:0 PCMU/8000', 'a=rtpmap:101 telephone-event/8000', `a=${modo}`, ''].join('\r\n');
}

function registra(req, rinfo) {
    const auth = hv(req, 'authorization'), p = {};
    auth.replace(/(\w+)="?([^",]*)"?/g, (_, k, v) => p[k] = v);
    if (!auth || !nonces.has(p.nonce)) {
        const nonce = hex(8);
        nonces.add(nonce);
        return responde(req, rinfo, 401, { cabs: [['WWW-Authenticate', `Digest realm="${REALM}", nonce="${nonce}"`]] });
    }
    const u = usuarioDoRamal(p.username), n = numeroDe(p.username);
    if (!u || p.response !== md5(`${md5(`${p.username}:${REALM}:${u.senha_ramal}`)}:${p.nonce}:${md5('REGISTER:' + p.uri)}`)) {
        log(`ramal ${n}: senha SIP errada ou ramal inexistente`);
        return responde(req, rinfo, 403);
    }
    const contato = hv(req, 'contact'), exp = +((/expires=(\d+)/i.exec(contato) || [])[1] || hv(req, 'expires') || 3600);
    if (!exp || contato === '*') delete registros[n];
    else registros[n] = uriDe(contato) || `sip:${n}@${rinfo.address}:${rinfo.port}`;
    log(`ramal ${n} ${exp ? 'registrado em ' + registros[n] : 'desregistrado'}`);
    responde(req, rinfo, 200, { cabs: exp ? [['Contact', `<${registros[n]}>;expires=${exp}`], ['Expires', exp]] : [] });
    avisaStatus(n);
}
const nonces = new Set();

// INVITE do ramal: ligação sainte
function chamadaSainte(req, rinfo) {
    const id = hv(req, 'call-id'), ramal = usuarioDe(hv(req, 'from')), numero = usuarioDe(req.uri);
    if (!registros[ramal]) return responde(req, rinfo, 403);
    const tag = hex(4), c = chamadas[id] = {
        id, uid: hv(req, 'x-callid') || id, ramal, numero, nome: '', fila: '', sentido: 'Sainte', inicio: Date.now(), req, rinfo, tag, ocupa: true,
        local: hv(req, 'to') + ';tag=' + tag, remoto: hv(req, 'from'), alvo: uriDe(hv(req, 'contact')) || `sip:${ramal}@${rinfo.address}:${rinfo.port}`, cseq: 0
    };
    responde(req, rinfo, 100);
    emite('Newstate', { ramal, estado: 'Ringing', numero, nome: '' });
    avisaStatus(ramal);
    const falha = numero === dados.numero_ocupado ? 486 : numero === dados.numero_naoexiste ? 404 : 0;
    if (falha) return responde(req, rinfo, falha, { tag }), finaliza(c, `${falha} ${frases[falha]}`);
    responde(req, rinfo, 180, { tag });
    c.timer = setTimeout(() => {
        c.atendida = Date.now();
        responde(req, rinfo, 200, { tag, corpo: sdp(req.corpo), cabs: [['Contact', `<sip:${numero}@${HOST}:${portaSip}>`], ['Content-Type', 'application/sdp']] });
        emite('Newstate', { ramal, estado: 'Up', numero, nome: '' });
    }, 2000);
}

// respostas do ramal ao INVITE que o servidor mandou (ligação entrante)
function resposta(r) {
    const c = chamadas[hv(r, 'call-id')];
    if (!c || c.sentido !== 'Entrante' || !hv(r, 'cseq').endsWith('INVITE') || r.codigo < 200) return;
    c.remoto = hv(r, 'to');
    if (r.codigo >= 300) {
        pede(c, 'ACK', { via: c.viaInvite, cseq: 1 });
        return finaliza(c, `${r.codigo} ${r.frase} do ramal`);
    }
    c.alvo = uriDe(hv(r, 'contact')) || c.alvo;
    pede(c, 'ACK', { cseq: 1 });
    if (c.atendida) return;
    c.atendida = Date.now();
    c.ocupa = true;
    if (c.fila) { filas[c.fila].aguardando--; filas[c.fila].atendidas++; avisaFilas([c.fila]); }
    emite('Newstate', { ramal: c.ramal, estado: 'Up', numero: c.numero, nome: c.nome });
    avisaStatus(c.ramal);
}

function finaliza(c, motivo) {
    clearTimeout(c.timer);
    delete chamadas[c.id];
    c.ocupa = false;
    const fim = Date.now(), atendida = c.atendida || fim, entrante = c.sentido === 'Entrante';
    log(`chamada ${c.uid} (${c.sentido}, ramal ${c.ramal}, número ${c.numero}) terminada: ${motivo}`);
    Object.assign(ligacao(c.uid), {
        ramal: c.ramal, calldate: dataHora(new Date(c.inicio)), sentido: c.sentido, origem: entrante ? c.numero : c.ramal, destino: entrante ? c.ramal : c.numero,
        nome: c.nome, fila: c.fila, status: 'Finalizada', espera: duracao(atendida - c.inicio), falando: duracao(fim - atendida), duracao_total: duracao(fim - c.inicio)
    });
    if (c.fila && !c.atendida) { filas[c.fila].aguardando--; filas[c.fila].abandonadas++; avisaFilas([c.fila]); }
    emite('Hangup', { ramal: c.ramal, numero: c.numero });
    avisaStatus(c.ramal);
}

sock.on('message', (buf, rinfo) => {
    const m = analisa(buf.toString());
    log(`SIP <- ${rinfo.address}:${rinfo.port} ${m.inicio} (${hv(m, 'call-id')})`);
    if (m.codigo) return resposta(m);
    const c = chamadas[hv(m, 'call-id')], noDialogo = /;tag=/i.test(hv(m, 'to'));
    switch (m.metodo) {
        case 'REGISTER': return registra(m, rinfo);
        case 'ACK': return;
        case 'INVITE':
            if (!c) return chamadaSainte(m, rinfo);
            if (!noDialogo) return log('INVITE repetido ignorado');
            log(`chamada ${c.uid} ${/a=(sendonly|inactive)/.test(m.corpo) ? 'em espera' : 'retomada'}`);
            return responde(m, rinfo, 200, { corpo: sdp(m.corpo), cabs: [['Contact', `<sip:${c.numero}@${HOST}:${portaSip}>`], ['Content-Type', 'application/sdp']] });
        case 'BYE':
            if (!c) return responde(m, rinfo, 481);
            responde(m, rinfo, 200);
            return finaliza(c, 'ramal desligou');
        case 'CANCEL':
            if (!c || c.atendida || c.sentido !== 'Sainte') return responde(m, rinfo, 481);
            responde(m, rinfo, 200);
            responde(c.req, c.rinfo, 487, { tag: c.tag });
            return finaliza(c, 'ramal cancelou');
        case 'REFER': {
            if (!c) return responde(m, rinfo, 481);
            const para = hv(m, 'refer-to'), substitui = /Replaces=([^&>]*)/i.exec(para);
            responde(m, rinfo, 202);
            pede(c, 'BYE');
            finaliza(c, 'transferida para ' + usuarioDe(uriDe(para)));
            const outra = substitui && chamadas[decodeURIComponent(substitui[1]).split(';')[0]];
            if (outra) { pede(outra, 'BYE'); finaliza(outra, 'unida na transferência assistida'); }
            return;
        }
        case 'INFO':
            log(`INFO ${c ? c.uid : '?'}: ${m.corpo.replace(/\r?\n/g, ' ')}`);
            return responde(m, rinfo, c ? 200 : 481);
        default:
            return responde(m, rinfo, 405, { cabs: [['Allow', 'REGISTER, INVITE, ACK, CANCEL, BYE, REFER, INFO']] });
    }
});
sock.bind(portaSip, HOST);

log(`servidor: SIP udp ${HOST}:${portaSip}, REST http://${HOST}:${portaRest}/xcontact-rest, socket.io http://${HOST}:${portaIo}`);
function encerra() {
    log('encerrando');
    io.close();
    servidorRest.close();
    sock.close();
    process.exit(0);
}
process.on('SIGTERM', encerra);
process.on('SIGINT', encerra);
